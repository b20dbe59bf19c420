using System;
using TimeZoneConverter;

namespace PRIVEMEX.Data.Libs;

/// <summary>
/// Times as the service keeps them: Central time, and the bounds that stand for "never" and "no
/// limit" in stored dates.
/// </summary>
public static class DateTimeUtil
{
    public static readonly TimeZoneInfo CentralTimeZone = TZConvert.GetTimeZoneInfo("Central Standard Time");

    public static readonly DateTime MinDate = new(1900, 1, 1);
    public static readonly DateTime MaxDate = new(9999, 12, 31);

    public static DateTime CTNow() => TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, CentralTimeZone);

    /// <summary>
    /// Now, in the zone that many hours behind UTC.
    /// </summary>
    public static DateTime OffsetNow(int hoursBehindUtc) => DateTime.UtcNow.AddHours(-hoursBehindUtc);
}
