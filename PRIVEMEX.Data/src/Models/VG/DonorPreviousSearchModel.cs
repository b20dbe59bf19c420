using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VG {
    /// <summary>
    /// Maps one stored search for a donor: the donor key, the raw search words and a standardized
    /// form, each required, non-Unicode and at most 500 characters.
    /// </summary>
    public class DonorPreviousSearchModel {
        public int DonK { get; set; }

        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string StandardizedSW { get; set; }

        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string SearchWords { get; set; }

        /// <summary>
        /// The property name differs from its column, so the Column attribute maps it to
        /// DonPrevSearchT.
        /// </summary>
        [Key]
        [Column("DonPrevSearchT")]
        public int DonPrevSearchK { get; set; }
    }
}
