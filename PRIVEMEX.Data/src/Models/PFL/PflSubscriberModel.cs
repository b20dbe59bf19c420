/*
 * Carries a PFL subscriber's contact, location, district and subscription-status data. PflProfile
 * fills it from SubscriberT and maps it back, renaming the invalidation reason.
 */
using System;

namespace PRIVEMEX.Data.Models.PFL
{
    public class PflSubscriberModel
    {
        public string EmailAddress { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }

        public decimal? Latitude { get; set; }

        public decimal? Longitude { get; set; }

        public string DistCD { get; set; }

        public string DistSD { get; set; }

        public string DistLD { get; set; }

        public DateTime LastUpdated { get; set; }

        public string PFLGroup { get; set; }

        public DateTime? DateSubscribed { get; set; }

        public DateTime? DateUnsubscribed { get; set; }

        public bool? IsValid { get; set; }

        /// <summary>
        /// Populated from the entity's InvaidationReason column by the explicit rule in PflProfile.
        /// </summary>
        public string InvalidationReason { get; set; }

        public byte? HowFoundK { get; set; }

        public string HowFoundXtra { get; set; }

        /// <summary>
        /// Empty or null parts leave gaps, and only the outer commas are trimmed. For example,
        /// Address "1 Main", City null, State "TX", Zip null gives "1 Main, , TX". All four null
        /// gives " , ".
        /// </summary>
        public string FullAddress => $"{Address ?? ""}, {City ?? ""}, {State ?? ""}, {Zip ?? ""}".Trim().Trim(',');

        /// <summary>
        /// Filled by PflProfile from the entity's HowFoundKNavigation, while HowFoundK keeps the
        /// raw key.
        /// </summary>
        public HowFoundModel HowFound { get; set; }
    }
}
