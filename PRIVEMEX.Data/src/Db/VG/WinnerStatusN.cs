/*
 * A lookup of winner statuses, each identified by a one-character code, with a display color and
 * an Enum name. Translations hang off each status through WinnerStatusL.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("WinnerStatusN")]
    public class WinnerStatusN
    {
        public WinnerStatusN()
        {
            WinnerStatusLs = new HashSet<WinnerStatusL>();
        }

        [Key]
        public int WinnerStatusK { get; set; }
        /// <summary>
        /// The code is exactly one non-Unicode character at most, so any new status needs a
        /// distinct single character.
        /// </summary>
        [Required]
        [StringLength(1)]
        [Unicode(false)]
        public string WinnerStatusCode { get; set; }
        /// <summary>
        /// Color is limited to 10 characters.
        /// </summary>
        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string Color { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Enum { get; set; }

        [InverseProperty(nameof(WinnerStatusL.WinnerStatusKNavigation))]
        public virtual ICollection<WinnerStatusL> WinnerStatusLs { get; set; }
    }
}
