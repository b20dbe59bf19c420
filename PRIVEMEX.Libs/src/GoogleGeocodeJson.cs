/*
 * Mirrors the JSON returned by the Google Geocoding API, so Newtonsoft.Json can deserialize it
 * into RootObject, whose results hold address components and geometry. Property names match the
 * JSON keys.
 */
using System.Collections.Generic;

namespace PRIVEMEX.Libs
{
    public class GoogleGeocodeJson
    {
        public class AddressComponent
        {
            public string long_name { get; set; }
            public string short_name { get; set; }
            /// <summary>
            /// A component can carry several types, and GetNormalizedAddress tests this list with
            /// Contains for keys such as "locality" and "postal_code".
            /// </summary>
            public List<string> types { get; set; }
        }

        public class Location
        {
            /// <summary>
            /// The coordinates are nullable, so a missing value deserializes as null, which
            /// GetNormalizedAddress rejects along with 0.
            /// </summary>
            public double? lat { get; set; } 
            public double? lng { get; set; }
        }

        public class Northeast
        {
            public double? lat { get; set; }
            public double? lng { get; set; }
        }

        public class Southwest
        {
            public double? lat { get; set; }
            public double? lng { get; set; }
        }

        public class Viewport
        {
            public Northeast? northeast { get; set; }
            public Southwest? southwest { get; set; }
        }

        public class Geometry
        {
            public Location? location { get; set; }
            public string location_type { get; set; }
            public Viewport? viewport { get; set; }
        }

        public class PlusCode
        {
            public string compound_code { get; set; }
            public string global_code { get; set; }
        }

        public class Result
        {
            public List<AddressComponent>? address_components { get; set; }
            public string formatted_address { get; set; }
            public Geometry? geometry { get; set; }
            /// <summary>
            /// This is null when the response omits the flag, and GetNormalizedAddress then falls
            /// back to location_type.
            /// </summary>
            public bool? partial_match { get; set; }
            public string place_id { get; set; }
            public PlusCode? plus_code { get; set; }
            public List<string> types { get; set; }
        }

        public class RootObject
        {
            public string error_message { get; set; }
            public List<Result>? results { get; set; }
            /// <summary>
            /// status must be "OK" for GetAPIResultObject to return a result.
            /// </summary>
            public string status { get; set; }
        }
    }
}
