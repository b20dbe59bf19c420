/*
 * Maps a SignupFormT row keyed by a string of up to 16 characters. The row holds a form's name,
 * message and button texts, two display flags and optional links to two EmailTemplateT rows.
 * MarketingEventT rows refer to it, and SignupFormLocationN refers to it through two separate
 * keys, hence the two SignupFormLocationN collections.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("SignupFormT")]
    public partial class SignupFormT
    {
        /// <summary>
        /// Each collection starts as an empty HashSet, so a new form can be added to at once
        /// without null checks.
        /// </summary>
        public SignupFormT()
        {
            MarketingEventTs = new HashSet<MarketingEventT>();
            SignupFormLocationNEnSignupFormKNavigations = new HashSet<SignupFormLocationN>();
            SignupFormLocationNEsSignupFormKNavigations = new HashSet<SignupFormLocationN>();
        }

        /// <summary>
        /// A string key supplied by the caller rather than generated by the database; it must be
        /// unique and fit 16 characters.
        /// </summary>
        [Key]
        [StringLength(16)]
        [Unicode(false)]
        public string SignupFormK { get; set; }
        [Required]
        [StringLength(100)]
        [Unicode(false)]
        public string Name { get; set; }
        [Unicode(false)]
        public string NewSubscriberSubmitConfirmation { get; set; }
        [Unicode(false)]
        public string NewSubscriberSignupConfirmation { get; set; }
        /// <summary>
        /// Nullable, so a form may have no new-subscriber template; UpdateSubscriberEmailTemplateK
        /// behaves the same way.
        /// </summary>
        public int? NewSubscriberEmailTemplateK { get; set; }
        /// <summary>
        /// Button texts are capped at 50 characters, while the message columns have no length
        /// limit.
        /// </summary>
        [StringLength(50)]
        [Unicode(false)]
        public string NewSubscriberButtonText { get; set; }
        [Unicode(false)]
        public string OldSubscriberSubmitConfirmation { get; set; }
        [Unicode(false)]
        public string UpdateSubscriberRequest { get; set; }
        [Unicode(false)]
        public string UpdateSubscriberSubmitConfirmation { get; set; }
        [Unicode(false)]
        public string UpdateSubscriberUpdateConfirmation { get; set; }
        public int? UpdateSubscriberEmailTemplateK { get; set; }
        [StringLength(50)]
        [Unicode(false)]
        public string UpdateSubscriberButtonText { get; set; }
        [Unicode(false)]
        public string PremiumUrl { get; set; }
        public bool ShowMailingLists { get; set; }
        public bool ShowPhone { get; set; }

        /// <summary>
        /// Both template navigations point at EmailTemplateT, so InverseProperty pairs each one
        /// with its own collection there.
        /// </summary>
        [ForeignKey(nameof(NewSubscriberEmailTemplateK))]
        [InverseProperty(nameof(EmailTemplateT.SignupFormTNewSubscriberEmailTemplateKNavigations))]
        public virtual EmailTemplateT NewSubscriberEmailTemplateKNavigation { get; set; }
        [ForeignKey(nameof(UpdateSubscriberEmailTemplateK))]
        [InverseProperty(nameof(EmailTemplateT.SignupFormTUpdateSubscriberEmailTemplateKNavigations))]
        public virtual EmailTemplateT UpdateSubscriberEmailTemplateKNavigation { get; set; }
        [InverseProperty(nameof(MarketingEventT.SignupFormKNavigation))]
        public virtual ICollection<MarketingEventT> MarketingEventTs { get; set; }
        [InverseProperty(nameof(SignupFormLocationN.EnSignupFormKNavigation))]
        public virtual ICollection<SignupFormLocationN> SignupFormLocationNEnSignupFormKNavigations { get; set; }
        [InverseProperty(nameof(SignupFormLocationN.EsSignupFormKNavigation))]
        public virtual ICollection<SignupFormLocationN> SignupFormLocationNEsSignupFormKNavigations { get; set; }
    }
}
