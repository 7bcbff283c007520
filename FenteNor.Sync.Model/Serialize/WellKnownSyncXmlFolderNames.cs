/*
 * Holds the well-known folder name constant Sync.
 */
using System;
namespace FenteNor.Sync.Model.Serialize
{
    public static class WellKnownSyncXmlFolderNames
    {
        public const String Sync = @"Sync";
    }
}
