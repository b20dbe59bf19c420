using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    /// <summary>
    /// This file may be replaced with future builds.  To change it, either
    /// run EF Core reverse engineering manually or run powershell script VGData\res\RebuildVGData.ps1.
    /// </summary>
    [Table("ExportSubscriberT")]
    public class ExportSubscriberT
    {
        [Key]
        public int ExportSubscriberK { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Firstname { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Lastname { get; set; }
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string EmailAddress { get; set; }
        /// <summary>
        /// Nullable, so a subscriber can exist without a client; no navigation is declared, so EF
        /// Core does not enforce the link.
        /// </summary>
        public int? ExportClientK { get; set; }
        public int ExportTypeK { get; set; }
        /// <summary>
        /// Stored as datetime, so sub-second precision is lost on save.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime CreatedDateTime { get; set; }
        public int CreatedBy { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime ModifiedDateTime { get; set; }
        public int ModifiedBy { get; set; }
    }
}
