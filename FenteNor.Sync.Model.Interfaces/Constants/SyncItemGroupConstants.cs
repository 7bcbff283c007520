/*
 * Holds the identifier and name of a sync item group's SyncItems collection.
 */
namespace FenteNor.Sync.Model.Constants
{
    public static class SyncItemGroupConstants
    {
        public const string IdSyncItems = "1B14D7E7-4790-4A29-9EF1-4F1204F3B874";

        public const string NameSyncItems = "SyncItems";
    }
}
