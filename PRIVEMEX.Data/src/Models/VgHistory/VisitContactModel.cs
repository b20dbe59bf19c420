/*
 * Records a contact detail given during a visit: partner, email, reference, type, time and an
 * optional sync status.
 */
using System;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class VisitContactModel
    {
        public int VisitContactK { get; set; }

        public int VisitK { get; set; }

        public string PartnerK { get; set; }

        public string Email { get; set; }

        public string Reference { get; set; }

        public string ContactType { get; set; }

        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Nullable here, unlike the int status on the pending subscriber update, so a contact row
        /// can have no status.
        /// </summary>
        public int? CrmSyncStatusK { get; set; }


        /// <summary>
        /// Virtual, so EF Core can lazy-load the visit when proxies are turned on.
        /// </summary>
        public virtual VisitModel Visit { get; set; }
    }
}
