/*
 * Holds one prayer entry keyed by MonthK and DayK, with scripture, prayer text and devotional name
 * and link.
 */
namespace PRIVEMEX.Data.Models.PFL
{
    public class PrayerModel
    {
        public short MonthK { get; set; }
        public short DayK { get; set; }
        public string Scripture { get; set; }
        public string Prayer { get; set; }
        public string DevName { get; set; }
        public string DevLink { get; set; }
    }
}
