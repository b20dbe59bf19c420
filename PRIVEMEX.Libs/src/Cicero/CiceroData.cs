/*
 * Memberless class used as the type of CiceroDistrict.data.
 */
namespace PRIVEMEX.Libs.Cicero
{
    public class CiceroData
    {
    }
}
