/*
 * Lookup row for an email category, keyed by a single non-Unicode character. It is the parent of
 * the EmailTemplateT rows that point to it through EmailCatKNavigation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("EmailCatN")]
public class EmailCatN
{
    [Key]
    [StringLength(1)]
    [Unicode(false)]
    public string EmailCatK { get; set; } = null!;

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    /// <summary>
    /// Stored as a byte, so sort values range from 0 to 255.
    /// </summary>
    public byte Sort { get; set; }

    [Required]
    [StringLength(10)]
    [Unicode(false)]
    public string SubsCodeTypes { get; set; } = null!;

    /// <summary>
    /// Filled by EF from EmailTemplateT rows whose category key matches EmailCatK.
    /// </summary>
    [InverseProperty("EmailCatKNavigation")]
    public virtual ICollection<EmailTemplateT> EmailTemplateTs { get; set; } = new HashSet<EmailTemplateT>();
}
