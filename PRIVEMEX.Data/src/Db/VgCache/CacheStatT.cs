/*
 * Maps named status rows, each keyed by a string of up to 50 characters and holding one
 * last-publish time stored as SQL datetime.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgCache;

[Table("CacheStatT")]
public class CacheStatT
{
    [Key]
    [StringLength(50)]
    [Unicode(false)]
    public string CacheStatK { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime LastPublishDate { get; set; }
}
