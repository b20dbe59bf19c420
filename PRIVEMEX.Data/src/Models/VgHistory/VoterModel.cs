/*
 * Holds one voter across visits: first and last visit, request dates, most recent partner,
 * referral, address, culture and coordinates, plus the visit list. The constructor fills defaults
 * so new voters start with known values. As a record, two instances compare equal when every
 * property is equal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public record VoterModel
    {
        /// <summary>
        /// Sets FirstVisit to the current UTC time, the partner key to "priveMex", the culture to
        /// "en-US", the text fields to empty and Visits to an empty list. LastVisit, Email, the
        /// request dates and the coordinates keep their type defaults.
        /// </summary>
        public VoterModel()
        {
            this.FirstVisit = DateTime.UtcNow;
            this.mrPartnerK = "priveMex";
            this.mrReferralType = string.Empty;
            this.mrAddress = string.Empty;
            this.mrCity = string.Empty;
            this.mrState = string.Empty;
            this.mrZip = string.Empty;
            this.mrMatchedAddr = string.Empty;
            this.mrCounty = string.Empty;
            this.mrCulture = "en-US";
            // Record equality compares this collection by reference, so two voters with equal
            // visits in different lists are not equal.
            Visits = new List<VisitModel>();
        }

        public int VoterK { get; set; }

        public DateTime FirstVisit { get; set; }

        public DateTime LastVisit { get; set; }

        public DateTime? SurvReqSent { get; set; }

        public DateTime? DonReqSent { get; set; }

        public string mrPartnerK { get; set; }

        public string mrReferralType { get; set; }

        public string mrAddress { get; set; }

        public string mrCity { get; set; }

        public string mrState { get; set; }

        public string mrZip { get; set; }

        public string mrMatchedAddr { get; set; }

        public string mrCounty { get; set; }

        /// <summary>
        /// Nullable, so a voter can have no coordinates.
        /// </summary>
        public decimal? mrLat { get; set; }

        public decimal? mrLon { get; set; }

        public string Email { get; set; }

        [StringLength(10)]
        public string mrCulture { get; set; }

        public ICollection<VisitModel> Visits { get; set; }
    }
}
