/*
 * Maps a schedule slot, keyed by week number and day-of-week number together, to an optional
 * office.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.PFL
{
    [Table("PrayerCycleT")]
    public class PrayerCycleT
    {
        [Key]
        public int CycleDayOfWeekK { get; set; }
        [Key]
        public int CycleWeek { get; set; }
        /// <summary>
        /// Null leaves the slot with no office attached.
        /// </summary>
        public int? PFLOfficeK { get; set; }

        [ForeignKey("PFLOfficeK")]
        [InverseProperty("PrayerCycleTs")]
        public virtual PFLOfficeT PFLOfficeKNavigation { get; set; }
    }
}
