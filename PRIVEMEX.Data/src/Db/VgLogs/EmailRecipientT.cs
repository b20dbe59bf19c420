/*
 * One recipient of a logged email, tying an address and recipient type to its EmailLogT message.
 * Per-recipient events hang off it in EmailRecipientLogT. Indexes on address, message key and
 * person key support lookups by each.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("EmailRecipientT")]
    [Index(nameof(EmailAddr), Name = "IX_EmailRecipientT_EmailAddr")]
    [Index(nameof(EmailLogK), Name = "IX_EmailRecipientT_EmailLogK")]
    [Index(nameof(PersK), Name = "IX_EmailRecipientT_PersK")]
    public class EmailRecipientT
    {
        public EmailRecipientT()
        {
            EmailRecipientLogTs = new HashSet<EmailRecipientLogT>();
        }

        [Key]
        public int EmailRecipientK { get; set; }
        /// <summary>
        /// EmailLogK is non-nullable, so every recipient belongs to exactly one message.
        /// </summary>
        public int EmailLogK { get; set; }
        [Required]
        [StringLength(250)]
        [Unicode(false)]
        public string EmailAddr { get; set; }
        /// <summary>
        /// The recipient type is a string key of at most 10 characters, with no navigation in this
        /// class.
        /// </summary>
        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string EmailRecipientTypeK { get; set; }
        /// <summary>
        /// PersK and EmailListSubscriberK are both optional, so a recipient can be a bare address
        /// with neither link.
        /// </summary>
        public int? PersK { get; set; }
        public int? EmailListSubscriberK { get; set; }

        [ForeignKey(nameof(EmailLogK))]
        [InverseProperty(nameof(EmailLogT.EmailRecipientTs))]
        public virtual EmailLogT EmailLogKNavigation { get; set; }
        [InverseProperty(nameof(EmailRecipientLogT.EmailRecipientKNavigation))]
        public virtual ICollection<EmailRecipientLogT> EmailRecipientLogTs { get; set; }
    }
}
