/*
 * Formats a TimeSpan as English text such as "2 hours, 5 minutes, 1 second", leaving out zero
 * parts and ignoring milliseconds.
 */
using System;

namespace PRIVEMEX.Data.Libs.Extensions
{
    public static class TimeSpanExtensions
    {
        public static string ToFormattedString(this TimeSpan duration)
        {
            // Whole days are folded into the hours: 1 day 2 hours prints "26
            // hours".
            int hours = (int)duration.TotalHours;
            int minutes = duration.Minutes;
            int seconds = duration.Seconds;

            string formattedTime = "";

            if (hours > 0)
            {
                formattedTime += $"{hours} {(hours == 1 ? "hour" : "hours")}, ";
            }

            if (minutes > 0)
            {
                formattedTime += $"{minutes} {(minutes == 1 ? "minute" : "minutes")}, ";
            }

            // A zero or sub-second span still prints "0 seconds", so the result is never empty.
            if (seconds > 0 || formattedTime == "")
            {
                formattedTime += $"{seconds} {(seconds == 1 ? "second" : "seconds")}";
            }

            // Drops the trailing ", " left when seconds are zero, e.g. 3 hours exactly gives "3
            // hours".
            formattedTime = formattedTime.TrimEnd(' ', ',');

            return formattedTime;
        }
    }
}
