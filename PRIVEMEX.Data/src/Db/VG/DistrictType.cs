/*
 * A plain, unmapped pair of strings naming a district type and its subtype.
 */
namespace PRIVEMEX.Data.Db.VG;

public class DistrictType
{
    public string Name { get; set; }
    public string SubType { get; set; }
}
