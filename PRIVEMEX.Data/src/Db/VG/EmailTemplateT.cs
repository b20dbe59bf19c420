/*
 * Holds one email template: a label, a subject and a body, filed under a category and an event,
 * with two optional one-character codes. Signup forms can point at it in two separate roles. The
 * constructor gives both signup collections empty sets, so new code can add to them before EF Core
 * loads anything.
 */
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
    [Table("EmailTemplateT")]
    public class EmailTemplateT
    {
        /// <summary>
        /// Starts both collections as empty HashSets, so they are never null on a new instance.
        /// Each set then holds each entity at most once.
        /// </summary>
        public EmailTemplateT()
        {
            SignupFormTNewSubscriberEmailTemplateKNavigations = new HashSet<SignupFormT>();
            SignupFormTUpdateSubscriberEmailTemplateKNavigations = new HashSet<SignupFormT>();
        }

        [Key]
        public int EmailTemplateK { get; set; }
        /// <summary>
        /// Text and Subj are non-Unicode columns of up to 200 characters. Body has no StringLength,
        /// so it is unbounded.
        /// </summary>
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string Text { get; set; }
        [Required]
        [StringLength(200)]
        [Unicode(false)]
        public string Subj { get; set; }
        [Required]
        [Unicode(false)]
        public string Body { get; set; }
        /// <summary>
        /// This is a required one-character key into EmailCatN. On save it must match an existing
        /// category.
        /// </summary>
        [Required]
        [StringLength(1)]
        [Unicode(false)]
        public string EmailCatK { get; set; }
        /// <summary>
        /// EventK is a non-nullable int, so the event link is required. A value left at 0 must
        /// match an EventN row with key 0.
        /// </summary>
        public int EventK { get; set; }
        /// <summary>
        /// IfPersIsK and SendToK are nullable, so their links are optional. When null, the matching
        /// navigation stays null.
        /// </summary>
        [StringLength(1)]
        [Unicode(false)]
        public string? IfPersIsK { get; set; }
        [StringLength(1)]
        [Unicode(false)]
        public string? SendToK { get; set; }

        [ForeignKey(nameof(EmailCatK))]
        [InverseProperty("EmailTemplateTs")]
        public virtual EmailCatN EmailCatKNavigation { get; set; }
        [ForeignKey(nameof(EventK))]
        [InverseProperty("EmailTemplateTs")]
        public virtual EventN EventKNavigation { get; set; }
        [ForeignKey(nameof(IfPersIsK))]
        [InverseProperty("EmailTemplateTs")]
        public virtual EmailIfPersIsN? IfPersIsKNavigation { get; set; }
        [ForeignKey(nameof(SendToK))]
        [InverseProperty("EmailTemplateTs")]
        public virtual EmailSendToN? SendToKNavigation { get; set; }
        /// <summary>
        /// Two collections are needed because SignupFormT points here through two different keys.
        /// InverseProperty pairs each collection with its own navigation, which EF Core could not
        /// work out by itself.
        /// </summary>
        [InverseProperty(nameof(SignupFormT.NewSubscriberEmailTemplateKNavigation))]
        public virtual ICollection<SignupFormT> SignupFormTNewSubscriberEmailTemplateKNavigations { get; set; }
        [InverseProperty(nameof(SignupFormT.UpdateSubscriberEmailTemplateKNavigation))]
        public virtual ICollection<SignupFormT> SignupFormTUpdateSubscriberEmailTemplateKNavigations { get; set; }
    }
}
