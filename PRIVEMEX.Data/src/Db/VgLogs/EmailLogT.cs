/*
 * One outgoing email message: sender, optional person key, subject, body, earliest send time, sent
 * state and category. Recipients are kept in EmailRecipientT rows and delivery events in
 * EmailEventLogT rows, both keyed back by EmailLogK. Indexes on EmailSent, FromAddr and PersK
 * support lookups by those columns.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("EmailLogT")]
    [Index(nameof(EmailSent), Name = "IX_EmailLogT_EmailSent")]
    [Index(nameof(FromAddr), Name = "IX_EmailLogT_FromAddr")]
    [Index(nameof(PersK), Name = "IX_EmailLogT_PersK")]
    public class EmailLogT
    {
        public EmailLogT()
        {
            EmailEventLogTs = new HashSet<EmailEventLogT>();
            EmailRecipientTs = new HashSet<EmailRecipientT>();
        }

        [Key]
        public int EmailLogK { get; set; }
        [Required]
        [StringLength(250)]
        [Unicode(false)]
        public string FromAddr { get; set; }
        /// <summary>
        /// PersK is nullable, so a message need not belong to a person.
        /// </summary>
        public int? PersK { get; set; }
        [Required]
        [StringLength(250)]
        [Unicode(false)]
        public string Subject { get; set; }
        /// <summary>
        /// Body is Required with no length limit, so the column allows large text but not null.
        /// </summary>
        [Required]
        [Unicode(false)]
        public string Body { get; set; }
        /// <summary>
        /// Unlike the event log dates, this property has no datetime column type attribute, so it
        /// maps to the provider's default date type.
        /// </summary>
        public DateTime SendNotEarlierThan { get; set; }
        /// <summary>
        /// EmailSent is an int, not a bool, so it can hold more than two states; it is indexed for
        /// lookups by that value.
        /// </summary>
        public int EmailSent { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string Category { get; set; }

        [InverseProperty(nameof(EmailEventLogT.EmailLogKNavigation))]
        public virtual ICollection<EmailEventLogT> EmailEventLogTs { get; set; }
        [InverseProperty(nameof(EmailRecipientT.EmailLogKNavigation))]
        public virtual ICollection<EmailRecipientT> EmailRecipientTs { get; set; }
    }
}
