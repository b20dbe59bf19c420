/*
 * Maps one postcard mailing for an email-list subscriber, tying the subscriber to a postcard
 * creative and an optional mailing address.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class EmailListSubscriberPostcardMailingModel
    {
        [Key]
        public int EmailListSubscriberPostcardMailingK { get; set; }

        public int EmailListSubscriberK { get; set; }

        public bool IsNewSubscriber { get; set; }

        public int PostCardCreativeK { get; set; }

        public int? PostCardMailingAddressK { get; set; }

        /// <summary>
        /// The attribute stores the date in the SQL datetime column type instead of the provider's
        /// default mapping.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime SignupDate { get; set; }

        public int CrmSyncStatusK { get; set; }

        #region Table Relationships

        public EmailListSubscriberModel Subscriber { get; set; }

        #endregion
    }
}
