/*
 * Lists district suffix texts, each with a ProcessOrder for sequencing plus the creator and
 * creation time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("VotingDistrictSuffixN")]
public class VotingDistrictSuffixN
{
    [Key]
    public int VotingDistrictSuffixK { get; set; }

    [Required]
    [Unicode(false)]
    public string Text { get; set; }

    /// <summary>
    /// Plain int, and nothing in the mapping forces distinct values.
    /// </summary>
    public int ProcessOrder { get; set; }

    public int CreatedBy { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CreatedDateTime { get; set; }
}
