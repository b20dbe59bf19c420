using System;

namespace PRIVEMEX.Data.Libs.Extensions;

public static class DateTimeExtensions
{
    /// <summary>
    /// "Daylight" when Central time keeps daylight saving time at this time, else "Standard".
    /// </summary>
    public static string DaylightOrStandard(this DateTime time) =>
        DateTimeUtil.CentralTimeZone.IsDaylightSavingTime(time) ? "Daylight" : "Standard";
}
