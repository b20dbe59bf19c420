/*
 * Holds one district record bound from JSON by property name and derives a short voting-district
 * label from it. The label source is chosen by district_type: either state with district_id, or a
 * segment of ocd_id read through GetOcdIdValue.
 */
using Newtonsoft.Json;
using System;

namespace PRIVEMEX.Libs.Cicero
{
    public class CiceroDistrict
    {
        public string district_type { get; set; }
        public string city { get; set; }
        public string valid_from { get; set; }
        public string country { get; set; }
        public string district_id { get; set; }
        public string valid_to { get; set; }
        public string label { get; set; }
        public int? sk { get; set; }
        public string subtype { get; set; }
        public string state { get; set; }
        public string last_update_date { get; set; }
        public int id { get; set; }
        public CiceroData data { get; set; }
        public string ocd_id { get; set; }

        /// <summary>
        /// ocd_id is split before the switch, so it must be non-null for every type. For example,
        /// state "pa" with district_id "7" gives "PA-7"; unlisted types give an empty string.
        /// </summary>
        public string VotingDistrict(int judicialPart = 0)
        {
            string Result;
            string[] ocdIdParts = ocd_id.Split('/');
            switch (district_type)
            {
                case "NATIONAL_LOWER":
                case "STATE_UPPER":
                case "STATE_LOWER":
                    Result = state.ToUpper() + "-" + district_id;
                    break;
                case "SCHOOL":
                    // The segment "school_district:springfield_isd" yields "springfield_isd", then
                    // "_isd" is removed, giving "springfield". Suffixes are removed anywhere in
                    // the text, in this order.
                    string s = GetOcdIdValue(ocdIdParts[4]);
                    Result = s.Replace("_school_district", "").Replace("_public_schools", "")
                                     .Replace("_school_dist", "").Replace("_schools", "")
                                     .Replace("_pblc_schs", "").Replace("_isd", "");
                    break;
                case "JUDICIAL":
                    // 0 reads segment 2, so "state:tx" gives "tx"; any other value reads segment
                    // 3.
                    if (judicialPart == 0)
                    {
                        Result = GetOcdIdValue(ocdIdParts[2]);
                    }
                    else
                    {
                        Result = GetOcdIdValue(ocdIdParts[3]);
                    }
                    break;
                default:
                    Result = "";
                    break;
            }
            return Result; ;
        }

        /// <summary>
        /// Returns the text between the first and second colon, so "a:b:c" gives "b"; a segment
        /// without a colon comes back whole.
        /// </summary>
        private static string GetOcdIdValue(string s)
        {
            if (!s.Contains(":"))
            {
                return s;
            }
            return s.Split(':')[1];
        }

        [JsonIgnoreAttribute]
        public int OfficeTypeK { get; set; }
    }
}
