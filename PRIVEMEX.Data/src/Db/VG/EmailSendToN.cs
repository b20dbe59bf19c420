using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

/// <summary>
/// Same shape as EmailIfPersIsN, plus Enum for the code name.
/// </summary>
[Table("EmailSendToN")]
public class EmailSendToN
{
    /// <summary>
    /// desc: The value to find check if the type you wish to use uses. Usually 0 for send to all types.
    /// </summary>
    public byte Mask { get; set; }

    /// <summary>
    /// Single-character key that templates use as SendToK.
    /// </summary>
    [Key]
    [StringLength(1)]
    [Unicode(false)]
    public string SendToK { get; set; } = null!;

    /// <summary>
    /// Display label up to 250 characters.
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
    /// Code-side name for this recipient type, up to 50 characters.
    /// </summary>
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Enum { get; set; } = null!;

    /// <summary>
    /// Reverse of EmailTemplateT.SendToK.
    /// </summary>
    [InverseProperty("SendToKNavigation")]
    public virtual ICollection<EmailTemplateT> EmailTemplateTs { get; set; } = new HashSet<EmailTemplateT>();
}
