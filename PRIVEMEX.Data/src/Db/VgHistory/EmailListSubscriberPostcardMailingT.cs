/*
 * Maps EmailListSubscriberPostcardMailingT, one postcard signup row for a subscriber. It holds the
 * creative used, an optional mailing address key, whether the subscriber was new, the signup date
 * and a CRM sync status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace PRIVEMEX.Data.Db.VgHistory
{
    [Table("EmailListSubscriberPostcardMailingT")]
    public partial class EmailListSubscriberPostcardMailingT
    {
        [Key]
        public int EmailListSubscriberPostcardMailingK { get; set; }
        public int EmailListSubscriberK { get; set; }
        public bool IsNewSubscriber { get; set; }
        public int PostCardCreativeK { get; set; }
        /// <summary>
        /// This is the only nullable key column here, so a row may exist without a mailing address.
        /// </summary>
        public int? PostCardMailingAddressK { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime SignupDate { get; set; }
        public int CrmSyncStatusK { get; set; }

        [ForeignKey(nameof(EmailListSubscriberK))]
        [InverseProperty("EmailListSubscriberPostcardMailingTs")]
        public virtual EmailListSubscriberT EmailListSubscriberKNavigation { get; set; }
    }
}
