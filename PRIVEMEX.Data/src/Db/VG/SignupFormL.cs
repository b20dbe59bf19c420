/*
 * Maps a SignupFormL row giving one SignupFormT form its texts in one CultureInfoN culture. Each
 * integer key from NewSubscriberSubmitConfirmationK to UpdateSubscriberButtonTextK shares its
 * name, less the K, with a text column of SignupFormT. The row carries eight TranslationDataT
 * navigations alongside them.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VG
{
    [Table("SignupFormL")]
    public partial class SignupFormL
    {
        [Key]
        public int SignupFormTranslationK { get; set; }
        /// <summary>
        /// Up to 16 non-Unicode characters, the same size as the SignupFormT key it refers to.
        /// </summary>
        [Required]
        [StringLength(16)]
        [Unicode(false)]
        public string SignupFormK { get; set; }
        /// <summary>
        /// Up to 5 characters, so a culture name such as en-US fits exactly.
        /// </summary>
        [Required]
        [StringLength(5)]
        [Unicode(false)]
        public string CultureInfoK { get; set; }
        public int TranslatableTableK { get; set; }
        public int NewSubscriberSubmitConfirmationK { get; set; }
        public int NewSubscriberSignupConfirmationK { get; set; }
        public int NewSubscriberButtonTextK { get; set; }
        public int OldSubscriberSubmitConfirmationK { get; set; }
        public int UpdateSubscriberRequestK { get; set; }
        public int UpdateSubscriberSubmitConfirmationK { get; set; }
        public int UpdateSubscriberUpdateConfirmationK { get; set; }
        public int UpdateSubscriberButtonTextK { get; set; }

        [ForeignKey(nameof(CultureInfoK))]
        [InverseProperty("SignupFormLs")]
        public virtual CultureInfoN CultureInfoKNavigation { get; set; }
        [ForeignKey(nameof(SignupFormK))]
        [InverseProperty("SignupFormLs")]
        public virtual SignupFormT SignupFormKNavigation { get; set; }
        /// <summary>
        /// None of these eight navigations carries a ForeignKey attribute, so EF Core model
        /// configuration decides which key column each one uses, not its numbered name. Check that
        /// configuration before relying on any one of them.
        /// </summary>
        public virtual TranslationDataT TranslationDataT { get; set; }
        public virtual TranslationDataT TranslationDataT1 { get; set; }
        public virtual TranslationDataT TranslationDataT2 { get; set; }
        public virtual TranslationDataT TranslationDataT3 { get; set; }
        public virtual TranslationDataT TranslationDataT4 { get; set; }
        public virtual TranslationDataT TranslationDataT5 { get; set; }
        public virtual TranslationDataT TranslationDataT6 { get; set; }
        public virtual TranslationDataT TranslationDataTNavigation { get; set; }
    }
}
