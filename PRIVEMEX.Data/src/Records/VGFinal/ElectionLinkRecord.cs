/*
 * Holds one election link: its category, election and state keys, election day and display text.
 */
using static PRIVEMEX.Data.Libs.DbEnums;
using System;

namespace PRIVEMEX.Data.Records.VGFinal
{
    public record ElectionLinkRecord
    {
        public ElectionLinkRecordType LinkType {get; set; }
        public int ElecK { get; set; }
        public string StateK { get; set; }
        public DateTime ElecDay { get; set; }

        /// <summary>
        /// Read from ElecDay each time, so it has no setter; an unset ElecDay gives year 1.
        /// </summary>
        public int ElectionYear
        {
            get
            {
                return ElecDay.Year;
            }
        }
        public string Text { get; set; }

    }
}
