/*
 * Counts distinct district ids whose upper-cased district_type contains an upper-case fragment.
 */
using System.Collections.Generic;
using System.Linq;

namespace PRIVEMEX.Libs.Cicero
{
    public class CiceroDistrictList : List<CiceroDistrict>
    {
        public int CountByDistrict(string districtType)
        {
            int districtCount = this.Where(d => d.district_type.ToUpper().Contains(districtType))
                                    .GroupBy(d => d.district_id)
                                    .Select(districtGroup => districtGroup)
                                    .Count();

            // Zero or one distinct id both return 0; ids "12", "12" and "40" give 2.
            return (districtCount == 0 || districtCount == 1) ? 0 : districtCount;
        }
    }
}
