/*
 * A lookup row pairing an integer key with required non-Unicode text of at most 50 characters.
 */
using PRIVEMEX.Data.Db.VG;

namespace PRIVEMEX.Data.Models.VG;

public class EndorserImportanceModel
{
    [Key]
    public int ImportanceK { get; set; }

    [Required(AllowEmptyStrings = false)]
    [StringLength(50)]
    [Unicode(false)]
    public string Text { get; set; }
}
