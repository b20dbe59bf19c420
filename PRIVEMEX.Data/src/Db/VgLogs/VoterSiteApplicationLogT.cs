/*
 * Maps VoterSiteApplicationLogT, a structured application log row. It holds message, template,
 * level, timestamp, exception and event text, plus site, machine, client IP and an optional voter
 * key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("VoterSiteApplicationLogT")]
    public partial class VoterSiteApplicationLogT
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// These strings have no Unicode(false) and no length, so they keep EF's default Unicode,
        /// unbounded mapping.
        /// </summary>
        public string Message { get; set; }
        public string MessageTemplate { get; set; }
        public string Level { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? TimeStamp { get; set; }
        public string Exception { get; set; }
        public string LogEvent { get; set; }
        [StringLength(20)]
        public string SiteK { get; set; }
        [StringLength(20)]
        public string MachineName { get; set; }
        [StringLength(20)]
        public string ClientIp { get; set; }
        public int? VoterK { get; set; }
    }
}
