/*
 * Adds client settings to the shared partner data: server address and port, sync window,
 * visible-items filter and last sync time.
 */
namespace FenteNor.Sync.Model
{
    using System;

    using FenteNor.Latte.Model;

    public interface ISyncClientPartnerData : ISyncPartnerData
    {
        string ServerIpAddress { get; set; }

        int ServerPortNumber { get; set; }

        int MaxSyncDays { get; set; }

        bool SyncVisibleItemsOnly { get; set; }

        DateTime LastSyncTimeUtc { get; set; }

        DateTime GetEffectiveFromSyncDate(IActivityDays activityDays);
    }
}
