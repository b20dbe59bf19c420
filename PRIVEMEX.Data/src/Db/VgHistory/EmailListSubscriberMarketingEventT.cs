/*
 * Maps EmailListSubscriberMarketingEventT, which records a subscriber's signup to a marketing
 * event with its signup date and a CRM sync status; each row belongs to one EmailListSubscriberT.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory
{
    [Table("EmailListSubscriberMarketingEventT")]
    public partial class EmailListSubscriberMarketingEventT
    {
        [Key]
        public int EmailListSubscriberMarketingEventK { get; set; }
        public int EmailListSubscriberK { get; set; }
        /// <summary>
        /// Although it is a key value, the event key is a non-null string of up to 16 non-Unicode
        /// characters, not an int.
        /// </summary>
        [Required]
        [StringLength(16)]
        [Unicode(false)]
        public string MarketingEventK { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime SignupDate { get; set; }
        public int CrmSyncStatusK { get; set; }

        [ForeignKey(nameof(EmailListSubscriberK))]
        [InverseProperty("EmailListSubscriberMarketingEventTs")]
        public virtual EmailListSubscriberT EmailListSubscriberKNavigation { get; set; }
    }
}
