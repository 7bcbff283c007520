/*
 * Identifier and name of the server settings' one member, ServerIpAddress.
 */
namespace FenteNor.Sync.Model.Constants
{
    public static class SyncServerSettingsConstants
    {
        public const string IdServerIpAddress = "4C8BEFBF-6BEB-4705-9654-458384B10533";

        public const string NameServerIpAddress = "ServerIpAddress";
    }
}
