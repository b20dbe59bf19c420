/*
 * Maps QuesL rows tying one QuesT to one CultureInfoN, with TextK and EmptyMsgK int keys; the
 * unique index allows one row per QuesK per CultureInfoK.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("QuesL")]
[Index("CultureInfoK", "QuesK", Name = "IX_UniqueQuesL", IsUnique = true)]
public class QuesL
{
    [Key]
    public int QuesTranslationK { get; set; }

    public int QuesK { get; set; }

    /// <summary>
    /// A string foreign key of at most five characters.
    /// </summary>
    [Required]
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    public int TranslatableTableK { get; set; }

    public int TextK { get; set; }

    public int EmptyMsgK { get; set; }

    [ForeignKey("CultureInfoK")]
    [InverseProperty("QuesLs")]
    public virtual CultureInfoN CultureInfoKNavigation { get; set; }

    [ForeignKey("QuesK")]
    [InverseProperty("QuesLs")]
    public virtual QuesT QuesKNavigation { get; set; }

    /// <summary>
    /// Two TranslationDataT navigations carry no attributes here, so their keys are not set in this
    /// class.
    /// </summary>
    public virtual TranslationDataT TranslationDataT { get; set; }

    public virtual TranslationDataT TranslationDataTNavigation { get; set; }
}
