/*
 * Links a subscriber key to a partner key, with navigation to the subscriber's database entity.
 */
using PRIVEMEX.Data.Db.VgHistory;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class EmailListSubscriberPartnerModel
    {
        public string PartnerK { get; set; }

        public int EmailListSubscriberK { get; set; }

        public virtual EmailListSubscriberT Subscriber { get; set; }
    }
}
