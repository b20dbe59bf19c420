/*
 * Maps per-culture text for a race. It uses a surrogate key, a unique index that allows one row
 * per culture code and race, and a foreign key over ElecK, RaceK and PrimaryPartyK back to RaceF.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgFinal;

[Table("RaceL")]
[Index(nameof(CultureInfoK), nameof(ElecK), nameof(RaceK), nameof(PrimaryPartyK), Name = "IX_RaceL", IsUnique = true)]
[Index(nameof(ElecK), Name = "IX_RaceL_ElecK")]
[Index(nameof(ElecK), nameof(RaceK), nameof(PrimaryPartyK), Name = "IX_RaceL_ElecK_ RaceK_ PrimaryPartyK")]
public class RaceL
{
    [Key]
    public int RaceLanguageK { get; set; }
    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }
    public int ElecK { get; set; }
    public int RaceK { get; set; }
    [Required]
    [StringLength(20)]
    [Unicode(false)]
    public string PrimaryPartyK { get; set; }
    [Unicode(false)]
    public string RaceAlert { get; set; }
    [Unicode(false)]
    public string OfficeLevelAlert { get; set; }

    /// <summary>
    /// The three columns are listed in the same order as RaceF declares its key properties.
    /// </summary>
    [ForeignKey(nameof(ElecK) + "," + nameof(RaceK) + "," + nameof(PrimaryPartyK))]
    [InverseProperty("RaceLs")]
    public virtual RaceF RaceF { get; set; }
}
