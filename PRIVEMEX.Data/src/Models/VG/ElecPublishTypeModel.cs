/*
 * Maps an election publish type row with an integer key, required Text and Enum, and an optional
 * Description.
 */
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG {
    public class ElecPublishTypeModel {
        [Key]
        public int ElecPublishTypeK { get; set; }

        [Required]
        [StringLength(100)]
        public string Text { get; set; }

        public string Description { get; set; }

        [Required]
        [StringLength(50)]
        public string Enum { get; set; }
    }
}
