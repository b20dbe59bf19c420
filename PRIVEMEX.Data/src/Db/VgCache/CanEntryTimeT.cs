/*
 * Maps a parent row keyed by CanK with a timestamp. It is linked one-to-many to CanQuesTextT and
 * CanScoreT rows, which point back through their CanKNavigation.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgCache;

[Table("CanEntryTimeT")]
public class CanEntryTimeT
{
    /// <summary>
    /// Both collections start empty, so code can add children to a new instance without a null
    /// check.
    /// </summary>
    public CanEntryTimeT()
    {
        CanQuesTextTs = new HashSet<CanQuesTextT>();
        CanScoreTs = new HashSet<CanScoreT>();
    }

    [Key]
    public int CanK { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime Time { get; set; }

    [InverseProperty(nameof(CanQuesTextT.CanKNavigation))]
    public virtual ICollection<CanQuesTextT> CanQuesTextTs { get; set; }

    [InverseProperty(nameof(CanScoreT.CanKNavigation))]
    public virtual ICollection<CanScoreT> CanScoreTs { get; set; }
}
