/*
 * Pairs identifier and name strings with each member of the server sync model: its settings, setup
 * settings, and server and client partner data.
 */
namespace FenteNor.Sync.Model.Constants
{
    public static class SyncServerModelConstants
    {
        public const string IdSettings = "0301B9D2-4789-441F-9D8A-1F50C8B2E68C";

        public const string IdSetupSettings = "D8D46428-8B9B-4FA6-A6B5-B01E695E7976";

        public const string IdServerPartnerData = "70041753-938D-476C-B40A-D2D9AB921476";

        public const string IdClientPartnerData = "AD05CADF-22FA-4852-89CE-EDBCCEB55043";

        public const string NameSettings = "Settings";

        public const string NameSetupSettings = "SetupSettings";

        public const string NameServerPartnerData = "ServerPartnerData";

        public const string NameClientPartnerData = "ClientPartnerData";

        /// <summary>
        /// Identifier and name of the server model itself; the partner data names match the client
        /// model's, while every identifier differs.
        /// </summary>
        public const string IdSyncServerModel = "81740A36-5AFF-4FA0-81EA-64BCEC580205";

        public const string NameSyncServerModel = "SyncServerModel";
    }
}
