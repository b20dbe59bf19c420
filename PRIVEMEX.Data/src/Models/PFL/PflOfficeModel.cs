/*
 * Plain data record for one office. It pairs PFLOfficeK and the office name with Cicero district
 * type and title strings, a title used when the seat is vacant, and contact fields.
 */
#nullable disable
namespace PRIVEMEX.Data.Models.PFL
{
    public class PflOfficeModel
    {
        public int PFLOfficeK { get; set; }
        public string OfficeName { get; set; }
        public string CiceroDistrictType { get; set; }
        public string CiceroTitle { get; set; }
        public string PrayerTitleIfVacant { get; set; }
        public string WebsiteURL { get; set; }
        public string ContactURL { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string PhotoURL { get; set; }
    }
}
