/*
 * Identifier and name pairs for the two members ISyncServerPartnerData adds; the names match the
 * client partner data's, the identifiers do not.
 */
namespace FenteNor.Sync.Model.Constants
{
    public static class SyncServerPartnerDataConstants
    {
        public const string IdMaxSyncDays = "0F03C83D-FDDF-49E7-BEC8-89133F7E3D78";

        public const string IdSyncVisibleItemsOnly = "2D6E7E34-5676-48A3-8370-8B3F99974F0A";

        public const string NameMaxSyncDays = "MaxSyncDays";

        public const string NameSyncVisibleItemsOnly = "SyncVisibleItemsOnly";
    }
}
