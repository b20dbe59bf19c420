/*
 * Maps a candidate type lookup row for Entity Framework Core: an integer key, required Text and
 * Enum of at most 50 non-Unicode characters, and an optional non-Unicode Description.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG {
    public class CandidateTypeModel {
        [Key]
        public int CandidateTypeK { get; set; }

        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Text { get; set; }

        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Enum { get; set; }

        [Unicode(false)]
        public string Description { get; set; }
    }
}
