/*
 * Pairs a GUID-formatted identifier with a name for each member of the client sync model: client
 * and server partner data and the synchronization-running flag.
 */
namespace FenteNor.Sync.Model.Constants
{
    public static class SyncClientModelConstants
    {
        public const string IdClientPartnerData = "681C8E69-BC79-4658-8FE7-BFE3AF794F21";

        public const string IdServerPartnerData = "F79920DF-D1AA-45D3-85A0-E369EFC0CDFB";

        public const string IdSynchronizationRunning = "042E562F-07E1-4262-B1A1-A4B4C7019CC4";

        public const string NameClientPartnerData = "ClientPartnerData";

        public const string NameServerPartnerData = "ServerPartnerData";

        public const string NameSynchronizationRunning = "SynchronizationRunning";

        /// <summary>
        /// Identifier and name of the client model itself rather than of one of its members.
        /// </summary>
        public const string IdSyncClientModel = "2B8C334F-217B-4BB0-B4C2-92045D75DFED";

        public const string NameSyncClientModel = "SyncClientModel";
    }
}
