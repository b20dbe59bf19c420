/*
 * Defines a named block of voter web content, keyed by a string of up to 50 characters. It groups
 * the key/value pairs stored against it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("VoterWebContentN")]
public class VoterWebContentN
{
    /// <summary>
    /// String primary key, so content is looked up by name rather than by a number. Each
    /// VoterWebContentKeyValuePairN row references this value.
    /// </summary>
    [Key]
    [StringLength(50)]
    [Unicode(false)]
    public string VoterWebContentK { get; set; }

    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string Text { get; set; }

    [Unicode(false)]
    public string Description { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }

    public int CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }

    public int ModifiedBy { get; set; }

    [InverseProperty("VoterWebContentKNavigation")]
    public virtual ICollection<VoterWebContentKeyValuePairN> VoterWebContentKeyValuePairNs { get; set; } = new HashSet<VoterWebContentKeyValuePairN>();
}
