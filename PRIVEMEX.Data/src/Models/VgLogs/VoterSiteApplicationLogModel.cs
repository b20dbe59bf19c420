using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VgLogs
{
    /// <summary>
    /// One web application log row; the first fields hold the standard logger output, the rest add
    /// request context.
    /// </summary>
    public class VoterSiteApplicationLogModel
    {
        [Key]
        public int Id { get; set; }
        public string Message { get; set; }
        public string MessageTemplate { get; set; }
        public string Level { get; set; }
        /// <summary>
        /// Stored as SQL datetime rather than datetime2, so precision is limited to that type.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? TimeStamp { get; set; }
        public string Exception { get; set; }
        public string LogEvent { get; set; }

        [StringLength(20)]
        public string SiteK { get; set; } // site key that identifies the PRIVEMEX site
        [StringLength(20)]
        public string MachineName { get; set; } // machine name of this web server
        [StringLength(20)]
        public string ClientIp { get; set; } // ip address of the client requesting the page
        /// <summary>
        /// Null when the request was not tied to a voter.
        /// </summary>
        public int? VoterK { get; set; }
    }
}
