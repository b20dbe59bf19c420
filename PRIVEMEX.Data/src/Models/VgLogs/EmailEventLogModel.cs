/*
 * Records one email event for an address. It holds the event details, the raw JSON text, and
 * optional links to an email log entry and to lookup rows.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using static PRIVEMEX.Data.Libs.DbEnums;

namespace PRIVEMEX.Data.Models.VgLogs
{
    public class EmailEventLogModel
    {
        public int EmailEventLogK { get; set; }
        public string EmailAddress { get; set; }
        /// <summary>
        /// The event and bounce keys are typed with DbEnums enums. The EmailEvent and
        /// EmailBounceClassification navigations hold the matching lookup rows.
        /// </summary>
        public EmailEvent EmailEventK { get; set; }
        public DateTime EmailEventDate { get; set; }
        public string EmailEventComment { get; set; }
        public string UserAgent { get; set; }
        public string IPAddress { get; set; }
        public string SgEventId { get; set; }
        public string SgMessageId { get; set; }
        public string SgTemplateId { get; set; }
        public string SgTemplateName { get; set; }
        public string Reason { get; set; }
        public string Status { get; set; }
        public string Response { get; set; }
        public string Url { get; set; }
        public int? UrlOffset { get; set; }
        public int? Attempts { get; set; }
        public string Category { get; set; }
        public EmailBounceClassification EmailBounceClassificationK { get; set; }
        public string RawJson { get; set; }
        /// <summary>
        /// EmailLogK is nullable, so an event need not link to an email log entry.
        /// </summary>
        public int? EmailLogK { get; set; }
        public string DatabaseName { get; set; }

        public EmailBounceClassificationModel EmailBounceClassification { get; set; }
        public EmailEventModel EmailEvent { get; set; }
        public EmailLogModel EmailLog { get; set; }
    }
}
