/*
 * Maps the PersProfileImageT table keyed directly by PersK, so each person has at most one row.
 * The image is held as base64 text together with its MIME type and an optional comment.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG;

[Table("PersProfileImageT")]
public partial class PersProfileImageT
{
    [Key]
    public int PersK { get; set; }
    [Unicode(false)]
    public string? ProfileImageBase64 { get; set; }
    [StringLength(50)]
    [Unicode(false)]
    public string ImageMimeType { get; set; } = null!;
    [Unicode(false)]
    public string? Comment { get; set; }
}
