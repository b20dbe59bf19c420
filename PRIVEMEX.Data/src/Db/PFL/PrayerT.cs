/*
 * Maps one entry per month and day, holding a scripture, a prayer, a name and a link, all required
 * non-Unicode strings.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.PFL
{
    [Table("PrayerT")]
    public class PrayerT
    {
        /// <summary>
        /// Together with DayK, this identifies the row. No year column exists, so each
        /// month-and-day pair has a single row.
        /// </summary>
        [Key]
        public short MonthK { get; set; }
        [Key]
        public short DayK { get; set; }
        [Required]
        [StringLength(255)]
        [Unicode(false)]
        public string Scripture { get; set; } = null!;
        [Required]
        [StringLength(255)]
        [Unicode(false)]
        public string Prayer { get; set; } = null!;
        [Required]
        [StringLength(255)]
        [Unicode(false)]
        public string DevName { get; set; } = null!;
        /// <summary>
        /// The link is capped at 150 characters, shorter than the 255 allowed for the other three
        /// text fields.
        /// </summary>
        [Required]
        [StringLength(150)]
        [Unicode(false)]
        public string DevLink { get; set; } = null!;
    }
}
