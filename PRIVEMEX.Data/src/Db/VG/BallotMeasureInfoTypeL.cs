/*
 * Maps BallotMeasureInfoTypeL, which holds one translation of an info type's text for one culture.
 * TextK and TranslatableTableK are plain ints that point at translated text, which is loaded
 * through TranslationDataT.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("BallotMeasureInfoTypeL")]
[Index("BallotMeasureInfoTypeK", "CultureInfoK", Name = "IX_BallotMeasureInfoTypeL", IsUnique = true)]
public class BallotMeasureInfoTypeL
{
    [Key]
    public int BallotMeasureInfoTypeTranslationK { get; set; }

    public int BallotMeasureInfoTypeK { get; set; }

    /// <summary>
    /// Holds a culture name of at most five characters, such as "en-US", and is also the foreign
    /// key to CultureInfoN.
    /// </summary>
    [Required]
    [Unicode(false)]
    [StringLength(5)]
    public string CultureInfoK { get; set; } = null!;

    public int TranslatableTableK { get; set; }

    public int TextK { get; set; }

    [ForeignKey("BallotMeasureInfoTypeK")]
    [InverseProperty("BallotMeasureInfoTypeLs")]
    public virtual BallotMeasureInfoTypeN BallotMeasureInfoTypeKNavigation { get; set; } = null!;

    [ForeignKey("CultureInfoK")]
    [InverseProperty("BallotMeasureInfoTypeLs")]
    public virtual CultureInfoN CultureInfoKNavigation { get; set; } = null!;

    /// <summary>
    /// No attribute names the key for this navigation, so its join columns are not set in this
    /// class.
    /// </summary>
    public virtual TranslationDataT TranslationDataT { get; set; } = null!;
}
