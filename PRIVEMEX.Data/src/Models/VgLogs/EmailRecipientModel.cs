/*
 * Describes one recipient address of a logged email, which may be tied to a person or a list
 * subscriber, and collects the event log entries recorded for that recipient.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgLogs
{
    public class EmailRecipientModel
    {
        public int EmailRecipientK { get; set; }
        public int EmailLogK { get; set; }
        [StringLength(250)]
        public string EmailAddr { get; set; }
        public int? PersK { get; set; }
        public int? EmailListSubscriberK { get; set; }
        [StringLength(10)]
        public string EmailRecipientTypeK { get; set; }

        public EmailLogModel EmailLog { get; set; }
        /// <summary>
        /// Starts as an empty list, so a newly built instance can be enumerated without a null
        /// check.
        /// </summary>
        public List<EmailRecipientLogModel> EmailRecipientLogs { get; set; } = new List<EmailRecipientLogModel>();
    }
}
