/*
 * Records one site visit: time, partner, voter, matched address, referral type, client IP and
 * browser, referring URL, a bot flag, culture and an optional email subscriber key.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class VisitModel
    {
        public DateTime TimeStamp { get; set; }

        public string PartnerK { get; set; }

        public int VisitK { get; set; }

        public int VoterK { get; set; }

        public string MatchedAddr { get; set; }

        public string ReferralType { get; set; }

        public string IP { get; set; }

        public string Browser { get; set; }

        public string ReferringURL { get; set; }

        public bool IsBot { get; set; }

        /// <summary>
        /// Ten characters hold a culture code such as "en-US".
        /// </summary>
        [StringLength(10)]
        public string Culture { get; set; }

        /// <summary>
        /// Nullable, since a visit need not tie to an email subscriber.
        /// </summary>
        public int? EmailListSubscriberK { get; set; }
    }
}
