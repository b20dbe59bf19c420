/*
 * Plain record linking one email list subscriber, by key and by navigation property, to a
 * marketing event key, recording a signup date and a sync status.
 */
using System;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class EmailListSubscriberMarketingEventModel
    {
        public int EmailListSubscriberMarketingEventK { get; set; }
        public int EmailListSubscriberK { get; set; }
        /// <summary>
        /// Unlike the other keys in this record, this one is a string rather than an int.
        /// </summary>
        public string MarketingEventK { get; set; }
        public DateTime SignupDate { get; set; }
        public int CrmSyncStatusK { get; set; }

        public EmailListSubscriberModel Subscriber { get; set; }
    }
}
