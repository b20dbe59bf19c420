/*
 * Stores a label and value under a content key, optionally per culture, with audit fields for who
 * created the row and who last modified it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("VoterWebContentKeyValuePairN")]
public class VoterWebContentKeyValuePairN
{
    [Key]
    public int VoterWebContentKeyValuePairK { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string VoterWebContentK { get; set; }

    /// <summary>
    /// Optional culture code of up to five characters. Unlike TranslationDataT, this class has no
    /// navigation to CultureInfoN.
    /// </summary>
    [StringLength(5)]
    [Unicode(false)]
    public string CultureInfoK { get; set; }

    [Required]
    [Unicode(false)]
    public string Label { get; set; }

    [Required]
    [Unicode(false)]
    public string Value { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }

    public int CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime ModifiedDateTime { get; set; }

    public int ModifiedBy { get; set; }

    /// <summary>
    /// Foreign key on the string key of VoterWebContentN.
    /// </summary>
    [ForeignKey("VoterWebContentK")]
    [InverseProperty("VoterWebContentKeyValuePairNs")]
    public virtual VoterWebContentN VoterWebContentKNavigation { get; set; }
}
