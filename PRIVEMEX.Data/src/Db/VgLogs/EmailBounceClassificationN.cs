/*
 * A lookup of bounce classifications that two kinds of log rows refer to: whole-message event logs
 * and per-recipient event logs. Both sides hold a nullable key, so a log row need not carry a
 * classification. Each classification has display Text, a code-style Enum and an optional
 * free-text Description.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("EmailBounceClassificationN")]
    public class EmailBounceClassificationN
    {
        /// <summary>
        /// Both inverse collections start empty so they can be read or added to before Entity
        /// Framework loads related rows.
        /// </summary>
        public EmailBounceClassificationN()
        {
            EmailEventLogTs = new HashSet<EmailEventLogT>();
            EmailRecipientLogTs = new HashSet<EmailRecipientLogT>();
        }

        [Key]
        public int EmailBounceClassificationK { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Text { get; set; }
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Enum { get; set; }
        /// <summary>
        /// Description has no length limit and is not Required, so it may be null.
        /// </summary>
        [Unicode(false)]
        public string Description { get; set; }

        /// <summary>
        /// Each of these collections pairs with a navigation of the same name on the dependent
        /// type.
        /// </summary>
        [InverseProperty(nameof(EmailEventLogT.EmailBounceClassificationKNavigation))]
        public virtual ICollection<EmailEventLogT> EmailEventLogTs { get; set; }
        [InverseProperty(nameof(EmailRecipientLogT.EmailBounceClassificationKNavigation))]
        public virtual ICollection<EmailRecipientLogT> EmailRecipientLogTs { get; set; }
    }
}
