/*
 * A lookup row pairing an integer key with a required status name of at most 50 non-Unicode
 * characters.
 */
using PRIVEMEX.Data.Db.VG;

namespace PRIVEMEX.Data.Models.VG;

public class EndorserStatusModel
{
    [Key]
    public int EndorserStatusK { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(50)]
    [Unicode(false)]
    public string StatusName { get; set; }
}
