/*
 * A log table row holding one application log entry: the rendered message, its template, level,
 * timestamp, exception text and serialized properties, plus the site and machine that wrote it.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("ApplicationLogT")]
    public class ApplicationLogT
    {
        [Key]
        public int Id { get; set; }
        public string Message { get; set; }
        public string MessageTemplate { get; set; }
        public string Level { get; set; }
        /// <summary>
        /// Mapped to SQL Server datetime rather than datetime2, so values are rounded to about 3 ms
        /// and must fall on or after 1753.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? TimeStamp { get; set; }
        public string Exception { get; set; }
        public string Properties { get; set; }
        /// <summary>
        /// SiteK and MachineName are capped at 20 characters; longer values fail on save.
        /// </summary>
        [StringLength(20)]
        public string SiteK { get; set; }
        [StringLength(20)]
        public string MachineName { get; set; }
    }
}
