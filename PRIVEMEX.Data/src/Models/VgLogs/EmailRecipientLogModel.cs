/*
 * Holds one logged event for an email recipient: which event happened, when it happened, and any
 * details that came with it, such as IP address, message identifiers, reason, status, response,
 * clicked URL and bounce classification. Each entry points back to its EmailRecipientModel, which
 * keeps a list of these entries.
 */
using System;
using System.ComponentModel.DataAnnotations;
using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Data.Models.VgLogs
{
    public class EmailRecipientLogModel
    {
        public int EmailRecipientLogK { get; set; }
        public int EmailRecipientK { get; set; }
        public EmailEvent EmailEventK { get; set; }
        public DateTime EmailEventDate { get; set; }
        public string EmailEventComment { get; set; }
        /// <summary>
        /// Only IPAddress, SgEventId, SgMessageId and Status declare length limits here; the other
        /// strings in this record have none.
        /// </summary>
        [StringLength(50)]
        public string IPAddress { get; set; }
        [StringLength(200)]
        public string SgEventId { get; set; }
        [StringLength(1000)]
        public string SgMessageId { get; set; }
        public string Reason { get; set; }
        [StringLength(10)]
        public string Status { get; set; }
        public string Response { get; set; }
        public string Url { get; set; }
        public int? UrlOffset { get; set; }
        public int? Attempts { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// The bounce classification is held twice: once as an enum key and once as a navigation to
        /// its model.
        /// </summary>
        public EmailBounceClassification EmailBounceClassificationK { get; set; }
        public EmailBounceClassificationModel EmailBounceClassification { get; set; }

        public EmailRecipientModel EmailRecipient { get; set; }
    }
}
