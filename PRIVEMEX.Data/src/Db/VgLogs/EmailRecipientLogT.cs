/*
 * One event recorded for a single recipient of a message, such as a delivery, bounce or click.
 * Each row must point to an EmailRecipientT row through EmailRecipientK and may point to a bounce
 * classification. Its fields mirror the whole-message event log, without the user agent, template
 * fields, raw payload or database name.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("EmailRecipientLogT")]
    public class EmailRecipientLogT
    {
        [Key]
        public int EmailRecipientLogK { get; set; }
        /// <summary>
        /// EmailRecipientK is non-nullable, so each row belongs to exactly one recipient.
        /// </summary>
        public int EmailRecipientK { get; set; }
        /// <summary>
        /// EmailEventK is a plain int here with no navigation or ForeignKey attribute in this
        /// class.
        /// </summary>
        public int EmailEventK { get; set; }
        /// <summary>
        /// Stored as datetime, so the time is rounded to about 3 ms and must be on or after 1753.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime EmailEventDate { get; set; }
        [Unicode(false)]
        public string EmailEventComment { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string IPAddress { get; set; }
        [StringLength(200)]
        [Unicode(false)]
        public string SgEventId { get; set; }
        [StringLength(1000)]
        [Unicode(false)]
        public string SgMessageId { get; set; }
        [Unicode(false)]
        public string Reason { get; set; }
        [StringLength(10)]
        [Unicode(false)]
        public string Status { get; set; }
        [Unicode(false)]
        public string Response { get; set; }
        [Unicode(false)]
        public string Url { get; set; }
        /// <summary>
        /// UrlOffset and Attempts are nullable since only some events carry them.
        /// </summary>
        public int? UrlOffset { get; set; }
        public int? Attempts { get; set; }
        [Unicode(false)]
        public string Category { get; set; }
        /// <summary>
        /// The classification key is nullable, so events that are not bounces can leave it empty.
        /// </summary>
        public int? EmailBounceClassificationK { get; set; }

        [ForeignKey(nameof(EmailBounceClassificationK))]
        [InverseProperty(nameof(EmailBounceClassificationN.EmailRecipientLogTs))]
        public virtual EmailBounceClassificationN EmailBounceClassificationKNavigation { get; set; }
        [ForeignKey(nameof(EmailRecipientK))]
        [InverseProperty(nameof(EmailRecipientT.EmailRecipientLogTs))]
        public virtual EmailRecipientT EmailRecipientKNavigation { get; set; }
    }
}
