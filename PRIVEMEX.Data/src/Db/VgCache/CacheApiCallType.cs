/*
 * Maps a small lookup table of API call kinds, each identified by a byte key (0 to 255) and
 * labelled with non-Unicode text of up to 50 characters.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgCache;

[Table("CacheApiCallType")]
public class CacheApiCallType
{
    [Key]
    public byte CacheApiCallTypeK { get; set; }

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string ApiText { get; set; }
}
