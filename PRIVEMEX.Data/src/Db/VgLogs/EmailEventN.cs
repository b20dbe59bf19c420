/*
 * A lookup of email event types, each with display Text, a code-style Enum and an optional
 * Description, referenced by event log rows.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace PRIVEMEX.Data.Db.VgLogs
{
    [Table("EmailEventN")]
    public class EmailEventN
    {
        public EmailEventN()
        {
            // The collection starts empty so it can be used before Entity Framework fills it.
            EmailEventLogTs = new HashSet<EmailEventLogT>();
        }

        [Key]
        public int EmailEventK { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Text { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Enum { get; set; }
        [Unicode(false)]
        public string Description { get; set; }

        /// <summary>
        /// This pairs with EmailEventLogT.EmailEventKNavigation, which points back to this type.
        /// </summary>
        [InverseProperty(nameof(EmailEventLogT.EmailEventKNavigation))]
        public virtual ICollection<EmailEventLogT> EmailEventLogTs { get; set; }
    }
}
