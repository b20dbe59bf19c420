/*
 * Row for an email code, keyed by a string of up to 50 characters. Each code belongs to exactly
 * one EmailSubsTypeN through the single-character TypeK, and TypeKNavigation gives access to the
 * parent type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("EmailSubsCodeN")]
public class EmailSubsCodeN
{
    [Key]
    [StringLength(50)]
    [Unicode(false)]
    public string CodeK { get; set; } = null!;

    /// <summary>
    /// Must match an EmailSubsTypeN.TypeK, and shares its one-character length.
    /// </summary>
    [Required]
    [StringLength(1)]
    [Unicode(false)]
    public string TypeK { get; set; } = null!;

    /// <summary>
    /// desc: nullable
    /// </summary>
    [StringLength(100)]
    [Unicode(false)]
    public string PropertyName { get; set; } = null!;

    [Required]
    [StringLength(500)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    /// <summary>
    /// Pairs with EmailSubsTypeN.EmailSubsCodeNs, so loading a type can also load its codes.
    /// </summary>
    [ForeignKey("TypeK")]
    [InverseProperty("EmailSubsCodeNs")]
    public virtual EmailSubsTypeN TypeKNavigation { get; set; } = null!;
}
