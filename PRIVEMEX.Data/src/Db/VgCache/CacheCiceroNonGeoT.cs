/*
 * Maps cached district lookups made by coordinates, keyed by latitude, longitude, API call type
 * and district type, each holding the JSON reply and an optional search address.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgCache;

[Table("CacheCiceroNonGeoT")]
public class CacheCiceroNonGeoT
{
    /// <summary>
    /// decimal(18, 8) keeps eight digits after the point, so coordinates must agree at that
    /// precision to hit the same cached row.
    /// </summary>
    [Key]
    [Column(TypeName = "decimal(18, 8)")]
    public decimal Latitude { get; set; }

    [Key]
    [Column(TypeName = "decimal(18, 8)")]
    public decimal Longitude { get; set; }

    [Key]
    public byte CacheApiCallTypeK { get; set; }

    [Key]
    [StringLength(100)]
    [Unicode(false)]
    public string DistrictType { get; set; }

    [Required]
    [Unicode(false)]
    public string JsonResult { get; set; }

    /// <summary>
    /// Not [Required], so a row may be cached without a search address.
    /// </summary>
    [Unicode(false)]
    public string SearchAddress { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime CacheDateTime { get; set; }
}
