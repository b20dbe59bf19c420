/*
 * Maps a culture lookup row keyed by a non-Unicode CultureInfoK of at most 5 characters, with a
 * required display Text and a required two-letter abbreviation.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG {
    public class CultureInfoModel {
        [Key]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }

        [Required]
        public string Text { get; set; }

        [Required]
        [StringLength(2)]
        [Unicode(false)]
        public string TwoLetterAbbreviation { get; set; }
    }
}
