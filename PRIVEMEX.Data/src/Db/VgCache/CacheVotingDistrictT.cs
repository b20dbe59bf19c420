/*
 * Maps cached voting-district results per address, time period and office type, each row holding a
 * two-letter state, a required value of up to 100 characters and an optional name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgCache;

[Table("CacheVotingDistrictT")]
public class CacheVotingDistrictT
{
    [Key]
    [StringLength(200)]
    [Unicode(false)]
    public string SingleLineAddress { get; set; }

    /// <summary>
    /// TimePeriod and OfficeTypeK share the key with SingleLineAddress, so one address can have a
    /// separate row for each period and office type.
    /// </summary>
    [Key]
    [StringLength(50)]
    [Unicode(false)]
    public string TimePeriod { get; set; }

    [Key]
    public int OfficeTypeK { get; set; }

    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string StateK { get; set; }

    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string Value { get; set; }

    [StringLength(200)]
    [Unicode(false)]
    public string Name { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CacheDateTime { get; set; }
}
