/*
 * Maps PersUrlTypeR rows, each linking one PersT to one UrlTypeN with a Text value; PersK is
 * indexed so the rows for one PersT can be found without a full scan.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("PersUrlTypeR")]
[Index("PersK", Name = "IX_PersUrlTypeR_PersK")]
public class PersUrlTypeR
{
    [Key]
    public int PersUrlTypeK { get; set; }

    public int PersK { get; set; }

    public int UrlTypeK { get; set; }

    /// <summary>
    /// Required and non-Unicode, with no StringLength, so no maximum length is declared.
    /// </summary>
    [Required]
    [Unicode(false)]
    public string Text { get; set; }

    [ForeignKey("PersK")]
    [InverseProperty("PersUrlTypeRs")]
    public virtual PersT PersKNavigation { get; set; }

    [ForeignKey("UrlTypeK")]
    [InverseProperty("PersUrlTypeRs")]
    public virtual UrlTypeN UrlTypeKNavigation { get; set; }
}
