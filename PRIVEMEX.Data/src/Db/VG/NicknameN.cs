/*
 * EF Core entity for NicknameN rows, identified by the composite key Name, RelevanceFlag and
 * Variation, each row carrying a required one-character Gender.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace PRIVEMEX.Data.Db.VG
{
    [Table("NicknameN")]
    [PrimaryKey(nameof(Name), nameof(RelevanceFlag), nameof(Variation))]
    public class NicknameN
    {
        /// <summary>
        /// Unicode(false) maps these key strings to non-Unicode columns, so characters outside the
        /// column code page do not round-trip.
        /// </summary>
        [Key]
        [StringLength(255)]
        [Unicode(false)]
        public string Name { get; set; }
        [Key]
        [StringLength(1)]
        [Unicode(false)]
        public string RelevanceFlag { get; set; }
        [Key]
        [StringLength(255)]
        [Unicode(false)]
        public string Variation { get; set; }
        [Required]
        [StringLength(1)]
        [Unicode(false)]
        public string Gender { get; set; }
    }
}
