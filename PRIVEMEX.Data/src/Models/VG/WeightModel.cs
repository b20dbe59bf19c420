/*
 * Lookup row for weights, keyed by WeightK, with required non-Unicode text of up to 50 characters.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VG
{
    public class WeightModel
    {
        [Key]
        public int WeightK { get; set; }

        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Text { get; set; }
    }
}
