/*
 * Lookup row for an email code type, keyed by one character, with a display Text. It groups the
 * EmailSubsCodeN rows whose TypeK matches.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("EmailSubsTypeN")]
public class EmailSubsTypeN
{
    /// <summary>
    /// One non-Unicode character, the same width as EmailSubsCodeN.TypeK, which references it.
    /// </summary>
    [Key]
    [StringLength(1)]
    [Unicode(false)]
    public string TypeK { get; set; } = null!;

    /// <summary>
    /// desc: Human word for type showing such as "custom page".
    /// </summary>
    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    /// <summary>
    /// Inverse of EmailSubsCodeN.TypeKNavigation.
    /// </summary>
    [InverseProperty("TypeKNavigation")]
    public virtual ICollection<EmailSubsCodeN> EmailSubsCodeNs { get; set; } = new HashSet<EmailSubsCodeN>();
}
