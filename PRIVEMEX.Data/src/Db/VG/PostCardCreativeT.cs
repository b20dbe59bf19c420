/*
 * Maps PostCardCreativeT rows, each tied by foreign key to one PostCardLandingPageT and one
 * PostcardPagenamN, with a mailing date and created/modified audit columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("PostCardCreativeT")]
public class PostCardCreativeT
{
    [Key]
    public int PostCardCreativeK { get; set; }

    [Required]
    [Unicode(false)]
    public string Text { get; set; }

    [Unicode(false)]
    public string Description { get; set; }

    public int PostcardPagenamK { get; set; }

    /// <summary>
    /// Stored as SQL datetime rather than datetime2, as are the audit timestamps below.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime MailingDate { get; set; }

    /// <summary>
    /// Required maps the column as non-nullable although the property type is nullable bool.
    /// </summary>
    [Required]
    public bool? IsActive { get; set; }

    public int PostCardLandingPageK { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }

    /// <summary>
    /// CreatedBy and ModifiedBy are plain ints with no navigation declared here.
    /// </summary>
    public int CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }

    public int ModifiedBy { get; set; }

    [ForeignKey("PostCardLandingPageK")]
    [InverseProperty("PostCardCreativeTs")]
    public virtual PostCardLandingPageT PostCardLandingPageKNavigation { get; set; }

    [ForeignKey("PostcardPagenamK")]
    [InverseProperty("PostCardCreativeTs")]
    public virtual PostcardPagenamN PostcardPagenamKNavigation { get; set; }
}
