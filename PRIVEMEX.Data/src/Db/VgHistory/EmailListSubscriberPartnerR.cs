/*
 * Maps EmailListSubscriberPartnerR, a link table that pairs a subscriber with a partner code.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory
{
    [Table("EmailListSubscriberPartnerR")]
    public partial class EmailListSubscriberPartnerR
    {
        /// <summary>
        /// PartnerK and EmailListSubscriberK are both key parts, so each subscriber and partner
        /// pair can appear only once.
        /// </summary>
        [Key]
        [StringLength(10)]
        [Unicode(false)]
        public string PartnerK { get; set; }
        [Key]
        public int EmailListSubscriberK { get; set; }

        [ForeignKey(nameof(EmailListSubscriberK))]
        [InverseProperty("EmailListSubscriberPartnerRs")]
        public virtual EmailListSubscriberT EmailListSubscriberKNavigation { get; set; }
    }
}
