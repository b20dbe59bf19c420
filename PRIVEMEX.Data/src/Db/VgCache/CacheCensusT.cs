/*
 * Maps cached census lookups, one row per address, benchmark and vintage, each storing the raw
 * JSON reply with the matched address and its two-letter state.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgCache;

[Table("CacheCensusT")]
public class CacheCensusT
{
    /// <summary>
    /// The three [Key] columns together identify a row, so the same address cached under another
    /// benchmark or vintage is a separate entry.
    /// </summary>
    [Key]
    [StringLength(200)]
    [Unicode(false)]
    public string SingleLineAddress { get; set; }

    [Key]
    [StringLength(50)]
    [Unicode(false)]
    public string Benchmark { get; set; }

    [Key]
    [StringLength(50)]
    [Unicode(false)]
    public string Vintage { get; set; }

    /// <summary>
    /// No StringLength is set, so the JSON column has no length limit.
    /// </summary>
    [Required]
    [Unicode(false)]
    public string JsonResult { get; set; }

    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string StateK { get; set; }

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string MatchedSingleLineAddress { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CacheDateTime { get; set; }
}
