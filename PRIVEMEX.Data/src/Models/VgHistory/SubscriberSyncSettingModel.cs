/*
 * Holds settings for syncing subscribers: a per-minute record limit, a wait time between batches,
 * the last sync date and error email addresses.
 */
using System;

namespace PRIVEMEX.Data.Models.VgHistory
{
    public class SubscriberSyncSettingModel
    {
        public int SubscriberSyncSettingsK { get; set; }

        public int MaxRecordsPerMinute { get; set; }

        public int WaitTimePerBatch { get; set; }

        public DateTime LastSyncDate { get; set; }

        public string ErrorEmailTo { get; set; }

        public string ErrorEmailFrom { get; set; }

    }
}
