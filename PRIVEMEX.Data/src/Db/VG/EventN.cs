using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    /// <summary>
    /// This file may be replaced with future builds.  To change it, either
    /// run EF Core reverse engineering manually or run powershell script VGData\res\RebuildVGData.ps1.
    /// </summary>
    [Table("EventN")]
    public class EventN
    {
        public EventN()
        {
            EmailTemplateTs = new HashSet<EmailTemplateT>();
        }

        [Key]
        public int EventK { get; set; }
        /// <summary>
        /// Required with a 50-character limit; every event row must have a value.
        /// </summary>
        [Required]
        [StringLength(50)]
        [Unicode(false)]
        public string Enum { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string Text { get; set; }
        /// <summary>
        /// At most ten characters, stored as varchar.
        /// </summary>
        [Required]
        [StringLength(10)]
        [Unicode(false)]
        public string SubsCodeTypes { get; set; }

        /// <summary>
        /// Templates that fire on this event; deleting an event that still has templates depends on
        /// the database delete rule.
        /// </summary>
        [InverseProperty(nameof(EmailTemplateT.EventKNavigation))]
        public virtual ICollection<EmailTemplateT> EmailTemplateTs { get; set; }
    }
}
