/*
 * Lookup row for rating types, keyed by a byte, with an enum name and display text.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace PRIVEMEX.Data.Models.VG
{
    public class VoteRatingTypeModel
    {
        [Key]
        [Required]
        public byte VRatingTypeK { get; set; }
        public string Enum { get; set; }
        public string Text { get; set; }
    }
}
