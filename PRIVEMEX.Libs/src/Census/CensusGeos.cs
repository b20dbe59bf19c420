/*
 * Property sets for one item of a geography layer, bound to the upper-case attribute names in the
 * response. CensusGeoBase holds the fields that every layer shares: identifiers, names, land and
 * water area, and center and interior points. CensusGeoStateBase adds the STATE code, and each
 * leaf class adds the codes of its own layer. A property whose key is absent in a given layer
 * keeps its default value, null or 0.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Census
{
	public class CensusGeoBase
	{
		[JsonProperty("GEOID")]
		public string GeoId { get; set; }

		/// <summary>
		/// CensusService strips configured suffixes from this value to form DistrictValue, while
		/// Name below goes unchanged into DistrictName.
		/// </summary>
		[JsonProperty("BASENAME")]
		public string BaseName { get; set; }

		[JsonProperty("NAME")]
		public string Name { get; set; }


		/// <summary>
		/// Latitudes and longitudes stay the strings that were sent; nothing here parses them, so
		/// callers must convert them before doing arithmetic.
		/// </summary>
		[JsonProperty("CENTLAT")]
		public string CenterLatitude { get; set; }

		[JsonProperty("CENTLON")]
		public string CenterLongitude { get; set; }

		/// <summary>
		/// AREAWATER and AREALAND are read as long integers.
		/// </summary>
		[JsonProperty("AREAWATER")]
		public long AreaWater { get; set; }

		[JsonProperty("AREALAND")]
		public long AreaLand { get; set; }

		[JsonProperty("MTFCC")]
		public string MTFCC { get; set; }

		[JsonProperty("OBJECTID")]
		public long ObjectId { get; set; }

		[JsonProperty("LSADC")]
		public string LSADC { get; set; }

		[JsonProperty("FUNCSTAT")]
		public string FuncStat { get; set; }

		[JsonProperty("OID")]
		public string OID { get; set; }

		[JsonProperty("INTPTLAT")]
		public string InteriorPointLatitude { get; set; }

		[JsonProperty("INTPTLON")]
		public string InteriorPointLongitude { get; set; }
	}

	/// <summary>
	/// Adds the STATE code shared by every layer below except urban areas, which derive directly
	/// from CensusGeoBase.
	/// </summary>
	public class CensusGeoStateBase : CensusGeoBase
	{
		[JsonProperty("STATE")]
		public string State { get; set; }
	}

	public class CensusGeoState : CensusGeoStateBase
	{
		[JsonProperty("STUSAB")]
		public string Abbreviation { get; set; }

		[JsonProperty("REGION")]
		public string Region { get; set; }

		[JsonProperty("DIVISION")]
		public string Division { get; set; }
	}

	/// <summary>
	/// Besides the integer AREALAND and AREAWATER from the base, this layer carries AREA and LEN as
	/// doubles.
	/// </summary>
	public class CensusGeoUrbanArea : CensusGeoBase
	{
		[JsonProperty("UA")]
		public string UrbanArea { get; set; }

		[JsonProperty("AREA")]
		public double Area { get; set; }

		[JsonProperty("LEN")]
		public double Length { get; set; }

	}
	public class CensusGeoCountySubdivision : CensusGeoStateBase
	{
		[JsonProperty("COUNTY")]
		public string County { get; set; }

		[JsonProperty("COUSUBNS")]
		public string CountySubdivisionNS { get; set; }

		[JsonProperty("COUSUBCC")]
		public string CountySubdivisionCC { get; set; }
	}

	public class CensusGeoIncorporatedPlace : CensusGeoStateBase
	{
		[JsonProperty("PLACE")]
		public string Place { get; set; }

		[JsonProperty("PLACECC")]
		public string PlaceCC { get; set; }

		[JsonProperty("PLACENS")]
		public string PlaceNS { get; set; }
	}

	public class CensusGeoCounty : CensusGeoStateBase
	{
		[JsonProperty("COUNTY")]
		public string County { get; set; }
	}

	public class CensusGeoUnifiedSchoolDistrict : CensusGeoStateBase
	{
		[JsonProperty("LOGRADE")]
		public string LowGrade { get; set; }

		[JsonProperty("HIGRADE")]
		public string HighGrade { get; set; }
	}

	public class CensusGeoStateLdUpper : CensusGeoStateBase
	{
		[JsonProperty("SLDU")]
		public string SLDU { get; set; }
	}

	public class CensusGeoStateLdLower : CensusGeoStateBase
	{
		[JsonProperty("SLDL")]
		public string SLDL { get; set; }
	}

	/// <summary>
	/// One type serves both the 118th and the 111th congressional lists in CensusGeographies.
	/// CDSESSN arrives as a string.
	/// </summary>
	public class CensusGeoCongressionalDistrict : CensusGeoStateBase
	{
		[JsonProperty("CDSESSN")]
		public string SessionNumber { get; set; }
	}
}
