/*
 * Identifier and name pairs for the four members of ISyncServerSetupSettings: port number, URL
 * prefix, language code and version number.
 */
namespace FenteNor.Sync.Model.Constants
{
    public static class SyncServerSetupSettingsConstants
    {
        public const string IdPortNumber = "43AC0034-98A2-4006-AAE0-55BE85FE89DC";

        public const string IdUrlPrefix = "6EEC939B-8657-4F88-90E4-2DB1E1C8329D";

        public const string IdLanguageCode = "C619EAFA-C837-4F7C-9B9D-D9B469184C55";

        /// <summary>
        /// The version is held as a string here, unlike the ModelVersionNumber type used by the
        /// partner data.
        /// </summary>
        public const string IdVersionNumberAsString = "94882769-6CAF-40D8-A04F-01C629336D2E";

        public const string NamePortNumber = "PortNumber";

        public const string NameUrlPrefix = "UrlPrefix";

        public const string NameLanguageCode = "LanguageCode";

        public const string NameVersionNumberAsString = "VersionNumberAsString";
    }
}
