/*
 * Holds the numbered text parts of a page, keyed by page plus a sequence byte. A page can
 * therefore have at most 256 parts, numbered 0 to 255.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("VoterPartT")]
[PrimaryKey(nameof(VoterPageK), nameof(PartSeqK))]
public class VoterPartT
{
    [Key]
    public int VoterPageK { get; set; }

    [Key]
    public byte PartSeqK { get; set; }

    [Required]
    [Unicode(false)]
    public string Text { get; set; }

    [ForeignKey("VoterPageK")]
    [InverseProperty("VoterPartTs")]
    public virtual VoterPageT VoterPageKNavigation { get; set; }
}
