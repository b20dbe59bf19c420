/*
 * Models for the JSON returned by a one-line-address geographies lookup. CensusData wraps a result
 * that echoes the request input and lists address matches. Each match carries coordinates, parsed
 * address components, a TIGER line reference and a CensusGeographies object with one list per
 * geography layer. CensusGeographies binds each layer by its JSON key, which may contain spaces, a
 * year or a congressional session. Three ignored properties choose the newer keyed list when it is
 * present and fall back to the older one. CensusService deserializes into this tree and reads only
 * the geographies of the first match.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Census
{
		public class CensusData
		{
				[JsonProperty("result")]
				public CensusResult Result { get; set; }
		}

		public class CensusResult
		{
				[JsonProperty("input")]
				public CensusInput Input { get; set; }

				/// <summary>
				/// Empty when no address matched; CensusService takes only the first entry through
				/// FirstOrDefault.
				/// </summary>
				[JsonProperty("addressMatches")]
				public List<CensusAddressMatch> AddressMatches { get; set; }
		}

		public class CensusInput
		{
				[JsonProperty("address")]
				public CensusAddress Address { get; set; }

				[JsonProperty("vintage")]
				public CensusVintage Vintage { get; set; }

				[JsonProperty("benchmark")]
				public CensusBenchmark Benchmark { get; set; }
		}

		public class CensusAddress
		{
				[JsonProperty("address")]
				public string Address { get; set; }
		}

		public class CensusVintage
		{
				[JsonProperty("isDefault")]
				public bool IsDefault { get; set; }

				[JsonProperty("id")]
				public string ID { get; set; }

				[JsonProperty("vintageName")]
				public string Name { get; set; }

				[JsonProperty("vintageDescription")]
				public string Description { get; set; }
		}

		public class CensusBenchmark
		{
				[JsonProperty("isDefault")]
				public bool IsDefault { get; set; }

				[JsonProperty("id")]
				public string ID { get; set; }

				[JsonProperty("benchmarkName")]
				public string Name { get; set; }

				[JsonProperty("benchmarkDescription")]
				public string Description { get; set; }
		}

		public class CensusAddressMatch
		{
				[JsonProperty("tigerLine")]
				public TigerLine TigerLine { get; set; }

				[JsonProperty("geographies")]
				public CensusGeographies Geographies { get; set; }

				/// <summary>
				/// The type name CensusCooridinates is spelled as it is declared in
				/// CensusModels.cs, so a rename must change both files.
				/// </summary>
				[JsonProperty("coordinates")]
				public CensusCooridinates Coordinates { get; set; }

				[JsonProperty("addressComponents")]
				public CensusAddressComponents AddressComponents { get; set; }

				[JsonProperty("matchedAddress")]
				public string MatchedAddress { get; set; }
		}

		public class TigerLine
		{
				[JsonProperty("side")]
				public string Side { get; set; }

				[JsonProperty("tigerLineId")]
				public string TigerLineId { get; set; }
		}

		public class CensusGeographies
		{
				/// <summary>
				/// CensusService reads the first entry's Abbreviation for every record it builds,
				/// so this list must hold at least one state whenever a match exists.
				/// </summary>
				[JsonProperty("States")]
				public List<CensusGeoState> States { get; set; }

				/// <summary>
				/// Not bound to JSON. It resolves on each read to the 118th list when that key was
				/// present, else the 111th list, else null. Only null is tested, so an empty 118th
				/// list still wins over a filled 111th list.
				/// </summary>
				[JsonIgnore]
				public List<CensusGeoCongressionalDistrict> CongressionalDistricts
				{
						get
						{
								if (Congressional118Districts != null)
								{
										return Congressional118Districts;
								}
								else if (Congressional111Districts != null)
								{
										return Congressional111Districts;
								}

								return null;
						}
				}

				/// <summary>
				/// The key contains spaces and an ordinal, so only the attribute can bind it to a
				/// C# property name.
				/// </summary>
				[JsonProperty("118th Congressional Districts")]
				public List<CensusGeoCongressionalDistrict> Congressional118Districts { get; set; }

				[JsonProperty("111th Congressional Districts")]
				public List<CensusGeoCongressionalDistrict> Congressional111Districts { get; set; }

				/// <summary>
				/// Same fallback as CongressionalDistricts: the 2022 upper-chamber list when
				/// present, else the undated list, else null.
				/// </summary>
				[JsonIgnore]
				public List<CensusGeoStateLdUpper> StateSenateDistricts
				{
						get
						{
								if (StateLdUpper2022s != null)
								{
										return StateLdUpper2022s;
								}
								else if (StateLdUppers != null)
								{
										return StateLdUppers;
								}
								return null;
						}
				}

				[JsonProperty("2022 State Legislative Districts - Upper")]
				public List<CensusGeoStateLdUpper> StateLdUpper2022s { get; set; }

				[JsonProperty("State Legislative Districts - Upper")]
				public List<CensusGeoStateLdUpper> StateLdUppers { get; set; }

				/// <summary>
				/// Same fallback for the lower chamber: the 2022 list first, then the undated list.
				/// </summary>
				[JsonIgnore]
				public List<CensusGeoStateLdLower> StateHouseDistricts
				{
						get
						{
								if (StateLdLower2022s != null)
								{
										return StateLdLower2022s;
								}
								else if (StateLdLowers != null)
								{
										return StateLdLowers;
								}

								return null;
						}
				}

				[JsonProperty("2022 State Legislative Districts - Lower")]
				public List<CensusGeoStateLdLower> StateLdLower2022s { get; set; }

				[JsonProperty("State Legislative Districts - Lower")]
				public List<CensusGeoStateLdLower> StateLdLowers { get; set; }

				// School Districts
				[JsonProperty("Unified School Districts")]
				public List<CensusGeoUnifiedSchoolDistrict> UnifiedSchoolDistricts { get; set; }

				/// <summary>
				/// CensusService uses only the first county, for both its County and JudicialCounty
				/// records.
				/// </summary>
				[JsonProperty("Counties")]
				public List<CensusGeoCounty> Counties { get; set; }

				[JsonProperty("Urban Areas")]
				public List<CensusGeoUrbanArea> UrbanAreas { get; set; }

				[JsonProperty("County Subdivisions")]
				public List<CensusGeoCountySubdivision> CountySubdivisions { get; set; }

				/// <summary>
				/// The first entry feeds the City and JudicialCity records in CensusService.
				/// </summary>
				[JsonProperty("Incorporated Places")]
				public List<CensusGeoIncorporatedPlace> IncorporatedPlaces { get; set; }
		}
}
