/*
 * Holds the identifier and name strings for the client-only members of ISyncClientPartnerData:
 * server address and port, sync window in days, visible-items filter and last sync time.
 */
namespace FenteNor.Sync.Model.Constants
{
    public static class SyncClientPartnerDataConstants
    {
        public const string IdServerIpAddress = "EEBB0A34-E9AC-40EF-A98F-B624D08B34A4";

        public const string IdServerPortNumber = "3CBBA49F-9E66-41E5-A382-459FD884AC2E";

        public const string IdMaxSyncDays = "41278168-D01F-4E92-BCE7-48F0B731E643";

        public const string IdLastSyncTimeUtc = "770CC267-339F-47BC-BD58-7522C590F067";

        public const string IdSyncVisibleItemsOnly = "421FA317-023D-4341-8297-01D8D9751781";

        public const string NameServerIpAddress = "ServerIpAddress";

        public const string NameServerPortNumber = "ServerPortNumber";

        public const string NameMaxSyncDays = "MaxSyncDays";

        public const string NameLastSyncTimeUtc = "LastSyncTimeUtc";

        public const string NameSyncVisibleItemsOnly = "SyncVisibleItemsOnly";

        /// <summary>
        /// Unlike the entries above, this has no Id counterpart and names no property of the client
        /// partner data.
        /// </summary>
        public const string ErrorValueOutOfRange = "ErrorValueOutOfRange";
    }
}
