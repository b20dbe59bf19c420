/*
 * Maps SubscriberSyncSettingT, a settings row with a records-per-minute rate, a wait value per
 * batch, the last sync time and the addresses used for error emails.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory
{
    [Table("SubscriberSyncSettingT")]
    public partial class SubscriberSyncSettingT
    {
        [Key]
        public int SubscriberSyncSettingsK { get; set; }
        public int MaxRecordsPerMinute { get; set; }
        public int WaitTimePerBatch { get; set; }
        /// <summary>
        /// Non-nullable, so a row always holds some sync date inside the datetime range.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime LastSyncDate { get; set; }
        [Required]
        [StringLength(70)]
        [Unicode(false)]
        public string ErrorEmailTo { get; set; }
        [Required]
        [StringLength(70)]
        [Unicode(false)]
        public string ErrorEmailFrom { get; set; }
    }
}
