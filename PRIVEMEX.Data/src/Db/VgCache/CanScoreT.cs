/*
 * Maps score rows keyed by CanK, PanK and QuesK, each tied through CanK to one CanEntryTimeT row.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgCache;

[Table("CanScoreT")]
public class CanScoreT
{
    [Key]
    public int CanK { get; set; }

    [Key]
    public int PanK { get; set; }

    [Key]
    public int QuesK { get; set; }

    /// <summary>
    /// Nullable, so a row can carry a weight without a score.
    /// </summary>
    public int? Score { get; set; }

    public int WeightK { get; set; }

    [ForeignKey(nameof(CanK))]
    [InverseProperty(nameof(CanEntryTimeT.CanScoreTs))]
    public virtual CanEntryTimeT CanKNavigation { get; set; }
}
