/*
 * Flat row for showing one log entry, where each key (site, event, signed-in person and worked-on
 * person) sits beside its display name. The two person columns also carry initials.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgLogs
{
    public class LogDisplayModel
    {
        /// <summary>
        /// LogK is marked both as the key and as required, so it identifies each row.
        /// </summary>
        [Key, Required]
        public int LogK { get; set; }
        public DateTime EntryTime { get; set; }
        public string SiteK { get; set; }
        public string SiteName { get; set; }
        public int EventK { get; set; }
        public string EventName { get; set; }
        public int SignedInK { get; set; }
        public string SignedInName { get; set; }
        public string SignedInInitials { get; set; }
        public int WorkingOnK { get; set; }
        public string WorkingOnName { get; set; }
        public string WorkingOnInitials { get; set; }
        public string Details { get; set; }
    }
}
