/*
 * Models for the coordinates and the parsed street components of one address match. Every
 * component is kept as a string, so the values stay exactly as the response sends them.
 */
using Newtonsoft.Json;

namespace PRIVEMEX.Libs.Census
{
		/// <summary>
		/// X and Y are doubles read from the lower-case keys x and y.
		/// </summary>
		public class CensusCooridinates
		{
				[JsonProperty("x")]
				public double X { get; set; }

				[JsonProperty("y")]
				public double Y { get; set; }
		}

		public class CensusAddressComponents
		{
				[JsonProperty("streetName")]
				public string StreetName { get; set; }

				[JsonProperty("city")]
				public string City { get; set; }

				[JsonProperty("state")]
				public string State { get; set; }

				[JsonProperty("zip")]
				public string Zip { get; set; }

				[JsonProperty("preDirection")]
				public string PreDirection { get; set; }

				[JsonProperty("preType")]
				public string PreType { get; set; }

				[JsonProperty("preQualifier")]
				public string PreQualifier { get; set; }

				[JsonProperty("suffixDirection")]
				public string SuffixDirection { get; set; }

				[JsonProperty("suffixType")]
				public string SuffixType { get; set; }

				[JsonProperty("suffixQualifier")]
				public string SuffixQualifier { get; set; }

				/// <summary>
				/// The range endpoints stay strings, so values with letters or leading zeros
				/// survive intact.
				/// </summary>
				[JsonProperty("fromAddress")]
				public string FromAddress { get; set; }

				[JsonProperty("toAddress")]
				public string ToAddress { get; set; }
		}
}
