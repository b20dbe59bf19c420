/*
 * Entity for a record-type lookup row: integer key, required Text (at most 100 characters) and
 * Enum (at most 50), and an optional Description, all stored as non-Unicode.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;
public class PersRecordTypeModel
{
    [Key] public int PersRecordTypeK { get; set; }
    [Required]
    [StringLength(100)]
    [Unicode(false)]
    public string Text { get; set; }
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Enum { get; set; }
    [Unicode(false)] public string Description { get; set; }
}
