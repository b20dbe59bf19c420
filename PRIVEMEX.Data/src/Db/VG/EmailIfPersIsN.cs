using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

/// <summary>
/// Recipient-condition lookup keyed by one character. Mask 0 means all types, per the Mask comment.
/// </summary>
[Table("EmailIfPersIsN")]
public class EmailIfPersIsN
{
    /// <summary>
    /// desc: The value to find check if the type you wish to use uses. Usually 0 for send to all types.
    /// </summary>
    public byte Mask { get; set; }

    /// <summary>
    /// Single-character key used by EmailTemplateT.IfPersIsK.
    /// </summary>
    [Key]
    [StringLength(1)]
    [Unicode(false)]
    public string IfPersIsK { get; set; } = null!;

    /// <summary>
    /// Full label, up to 250 characters; TextShort is the short dropdown ending.
    /// </summary>
    [Required]
    [StringLength(250)]
    [Unicode(false)]
    public string Text { get; set; } = null!;

    /// <summary>
    /// desc: Is the last part of the dropdown label after "subject email to " for use when creating selection logic on the UI
    /// </summary>
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string TextShort { get; set; } = null!;

    /// <summary>
    /// Navigation name IfPersIsKNavigation must match the property on EmailTemplateT.
    /// </summary>
    [InverseProperty("IfPersIsKNavigation")]
    public virtual ICollection<EmailTemplateT> EmailTemplateTs { get; set; } = new HashSet<EmailTemplateT>();
}
