/*
 * Holds the server settings file name and a file-name prefix for partner data.
 */
using System;
using FenteNor.Cafe.Platform;

namespace FenteNor.Sync.Model.Serialize
{
    public static class WellKnownSyncXmlFileNames
    {
        public const String ServerSettings = @"TipServerSettings.xml";
        public const String PartnerDataPrefix = @"WelraLinPartnerData";
    }
}
