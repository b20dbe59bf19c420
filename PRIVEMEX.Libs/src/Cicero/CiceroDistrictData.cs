/*
 * Holds separate district lists for legislative, school and judicial lookups.
 */
namespace PRIVEMEX.Libs.Cicero
{
    public class CiceroDistrictData
    {
        public CiceroDistrictList Legislative {  get; set; }
        public CiceroDistrictList School { get; set; }
        public CiceroDistrictList Judicial { get; set; }
    }
}
