/*
 * Holds one cycle slot, a day-of-week key and week number, with an optional office key. PflProfile
 * fills PflOffice from the entity's navigation property.
 */
namespace PRIVEMEX.Data.Models.PFL
{
    public class PrayerCycleModel
    {
        public int CycleDayOfWeekK { get; set; }

        public int CycleWeek { get; set; }

        public int? PFLOfficeK { get; set; }

        public PflOfficeModel PflOffice { get; set; }
    }
}
