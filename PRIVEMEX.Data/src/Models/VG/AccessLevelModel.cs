/*
 * Access level entity: key, required text and enum name with length limits, and an optional
 * description, stored as non-Unicode.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Models.VG;

public class AccessLevelModel
{
        [Key]
        public int AccessLevelK { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Text { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Enum { get; set; }
        [Unicode(false)]
        public string Description { get; set; }

}
