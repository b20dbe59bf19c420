/*
 * Pairs the start of a time interval with its visit count.
 */
using System;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class StatVisitDateCountModel
    {
        public DateTime IntervalStart { get; set; }

        public int TotalVisits { get; set; }
    }
}
