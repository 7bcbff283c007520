/*
 * Registry value names that the sync server setup settings serializer uses for the port number,
 * URL prefix, language code and version.
 */
using System;

namespace FenteNor.Sync.Model.Serialize
{
   public static class SyncRegistrySerializeConstants
    {
        public const string ValueNamePortNumber = "PortNumber";
        public const string ValueNameUrlPrefix = "UrlPrefix";
        public const string ValueNameLanguageCode = "LanguageCode";
        public const string ValueNameVersionNumberAsString = "Version";

    }
}
