/*
 * Carries first and last name and two photo URL values for one official, identified by the int
 * ExternalID.
 */
#nullable disable
namespace PRIVEMEX.Data.Models.PFL
{
    public class OfficialDataOverrideModel
    {
        public int ExternalID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string BadPhotoURL { get; set; }
        public string PhotoURL { get; set; }
    }
}
