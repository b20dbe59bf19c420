/*
 * One row per email event recorded against an address, such as a delivery report, kept with the
 * raw payload that produced it. Each row must point to an EmailEventN type through EmailEventK. It
 * may also point to an EmailLogT message and to a bounce classification, both of which are
 * optional. Besides the addressed email, fields capture the event time, client details, message
 * and template identifiers, status and response text, and any clicked link.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("EmailEventLogT")]
    public class EmailEventLogT
    {
        [Key]
        public int EmailEventLogK { get; set; }
        /// <summary>
        /// The address is stored as text rather than as a key to a recipient row, so events can be
        /// kept for addresses with no matching recipient.
        /// </summary>
        [Required]
        [Unicode(false)]
        public string EmailAddress { get; set; }
        /// <summary>
        /// EmailEventK is a non-nullable int, so each row requires a valid event type.
        /// </summary>
        public int EmailEventK { get; set; }
        /// <summary>
        /// Mapped to datetime, so the time is rounded to about 3 ms and must be on or after 1753.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime EmailEventDate { get; set; }
        [Unicode(false)]
        public string EmailEventComment { get; set; }
        /// <summary>
        /// User agents longer than 100 characters will not fit and fail on save.
        /// </summary>
        [StringLength(100)]
        [Unicode(false)]
        public string UserAgent { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string IPAddress { get; set; }
        [StringLength(200)]
        [Unicode(false)]
        public string SgEventId { get; set; }
        [StringLength(1000)]
        [Unicode(false)]
        public string SgMessageId { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string SgTemplateId { get; set; }
        [StringLength(100)]
        [Unicode(false)]
        public string SgTemplateName { get; set; }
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
        /// UrlOffset and Attempts are nullable because they apply only to some event types.
        /// </summary>
        public int? UrlOffset { get; set; }
        public int? Attempts { get; set; }
        [Unicode(false)]
        public string Category { get; set; }
        public int? EmailBounceClassificationK { get; set; }
        /// <summary>
        /// RawJson has no length limit, holding the full event payload next to the parsed fields.
        /// </summary>
        [Unicode(false)]
        public string RawJson { get; set; }
        /// <summary>
        /// EmailLogK is nullable, so an event can be logged even when it cannot be matched to a
        /// sent message.
        /// </summary>
        public int? EmailLogK { get; set; }
        /// <summary>
        /// DatabaseName records which database the event belongs to, up to 50 characters.
        /// </summary>
        [StringLength(50)]
        [Unicode(false)]
        public string DatabaseName { get; set; }

        [ForeignKey(nameof(EmailBounceClassificationK))]
        [InverseProperty(nameof(EmailBounceClassificationN.EmailEventLogTs))]
        public virtual EmailBounceClassificationN EmailBounceClassificationKNavigation { get; set; }
        [ForeignKey(nameof(EmailEventK))]
        [InverseProperty(nameof(EmailEventN.EmailEventLogTs))]
        public virtual EmailEventN EmailEventKNavigation { get; set; }
        [ForeignKey(nameof(EmailLogK))]
        [InverseProperty(nameof(EmailLogT.EmailEventLogTs))]
        public virtual EmailLogT EmailLogKNavigation { get; set; }
    }
}
