/*
 * Partial class holding one integer Value.
 */
namespace PRIVEMEX.Data.Db._Customization.Models.VG;

public partial class ElectionDeleteReturn
{
    public int Value { get; set; }
}
