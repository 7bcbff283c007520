/*
 * Adds a sync window in days and a visible-items filter to the shared partner data.
 */
namespace FenteNor.Sync.Model
{
    public interface ISyncServerPartnerData : ISyncPartnerData
    {
        int MaxSyncDays { get; set; }

        bool SyncVisibleItemsOnly { get; set; }
    }
}
