using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgLogs
{
    /// <summary>
    /// One queued outgoing e-mail; its recipients hang off EmailRecipients, and sending is gated by
    /// SendNotEarlierThan and tracked by EmailSent.
    /// </summary>
    public class EmailLogModel
    {
        public int EmailLogK { get; set; }
        [StringLength(250)]
        public string FromAddr { get; set; } // optional - can be specified in the recipient
        public int? PersK { get; set; } // optional - can be specified in the recipient
        [StringLength(250)]
        public string Subject { get; set; } // (can have substitutions)

        public string Body { get; set; } // (can have substitutions)
        public DateTime SendNotEarlierThan { get; set; }

        /// <summary>
        /// Send state: 0 queued, 1 sending, 2 sent, as mapped by EmailStatus; any other value still
        /// reads as unknown rather than failing.
        /// </summary>
        public int EmailSent { get; set; }
        public string Category { get; set; } // A category of email being sent, used for bounce resolution

        /// <summary>
        /// Returns the Email Status as a user readable string
        /// </summary>
        public string EmailStatus
        {
            get
            {
                string status = "";
                switch (EmailSent)
                {
                    case 0:
                        status = "In Queue";
                        break;
                    case 1:
                        status = "In Progress of Sending";
                        break;
                    case 2:
                        status = "Sent";
                        break;
                    default:
                        // Keeps the raw number visible, e.g. 7 shows as "(7) Unknown".
                        status = $"({EmailSent}) Unknown";
                        break;
                }

                return status;
            }
        }
        
        /// <summary>
        /// Starts empty, not null, so callers can add recipients without a null check.
        /// </summary>
        public List<EmailRecipientModel> EmailRecipients { get; set; } = new List<EmailRecipientModel>();

    }
}
