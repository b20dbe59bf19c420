/*
 * Maps text rows keyed by CanK and QuesK, so each CanK holds one text per QuesK. CanK is also the
 * foreign key to the owning CanEntryTimeT row.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgCache;

[Table("CanQuesTextT")]
public class CanQuesTextT
{
    [Key]
    public int CanK { get; set; }

    [Key]
    public int QuesK { get; set; }

    [Required]
    [Unicode(false)]
    public string Text { get; set; }

    [ForeignKey(nameof(CanK))]
    [InverseProperty(nameof(CanEntryTimeT.CanQuesTextTs))]
    public virtual CanEntryTimeT CanKNavigation { get; set; }
}
