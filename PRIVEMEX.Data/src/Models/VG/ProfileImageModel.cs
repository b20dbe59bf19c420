/*
 * A person's profile image, keyed by PersK so each person has at most one row, stored as base64
 * text with its MIME type.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class ProfileImageModel
{
    [Key] public int PersK { get; set; }
    [Unicode(false)] public string ProfileImageBase64 { get; set; }
    [StringLength(50)][Unicode(false)] public string ImageMimeType { get; set; }
    [Unicode(false)] public string Comment { get; set; }
}
