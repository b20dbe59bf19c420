/*
 * Holds one export client: an active flag, a client name, contact details and audit stamps. The
 * class declares no navigation properties. CreatedBy and ModifiedBy are plain ints with no key
 * relationship set here.
 */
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
    [Table("ExportClientT")]
    public class ExportClientT
    {
        [Key]
        public int ExportClientK { get; set; }
        /// <summary>
        /// IsActive is a non-nullable bool, so a new instance defaults to false.
        /// </summary>
        public bool IsActive { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string ClientName { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string? ContactFirstname { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string? ContactLastname { get; set; }
        /// <summary>
        /// Only the email address is required among the contact fields. Name parts and phone may be
        /// null.
        /// </summary>
        [Required]
        [StringLength(500)]
        [Unicode(false)]
        public string ContactEmailAddress { get; set; }
        [StringLength(20)]
        [Unicode(false)]
        public string? ContactPhone { get; set; }
        /// <summary>
        /// The datetime column type is coarser than .NET DateTime, to about 3.33 ms, and cannot
        /// store dates before 1753. Values read back may differ slightly from those written.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime CreatedDateTime { get; set; }
        public int CreatedBy { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime ModifiedDateTime { get; set; }
        public int ModifiedBy { get; set; }
    }
}
