using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Sync.Model.Constants;
using Microsoft.Win32;

namespace FenteNor.Sync.Model.Serialize
{
    /// <summary>
    /// Keeps the server setup under HKEY_LOCAL_MACHINE, so writing normally needs administrative
    /// rights.
    /// </summary>
    public class SyncServerSetupSettingsRegistrySerializer : RegistryModelItemSerializer
    {
        public SyncServerSetupSettingsRegistrySerializer(IModelItemType modelItemType)
            : base(modelItemType, Registry.LocalMachine, @"SOFTWARE\FenteNor\WelraLinAppWin")
        {
            DataType valueTypeInt = DataType.Int32;
            // Only the port is stored as a 32-bit integer; the other three values are strings.
            this.AddRegistryModelPropertySerializer(SyncServerSetupSettingsConstants.IdPortNumber, SyncRegistrySerializeConstants.ValueNamePortNumber, null, false, valueTypeInt);

            DataType valueTypeString = DataType.String;
            this.AddRegistryModelPropertySerializer(SyncServerSetupSettingsConstants.IdUrlPrefix,
                SyncRegistrySerializeConstants.ValueNameUrlPrefix, null, false, valueTypeString);

            DataType valueTypeStringLanguageCode = DataType.String;
            this.AddRegistryModelPropertySerializer(SyncServerSetupSettingsConstants.IdLanguageCode,
                SyncRegistrySerializeConstants.ValueNameLanguageCode, null, false, valueTypeStringLanguageCode);

            DataType valueTypeStringVersion = DataType.String;
            this.AddRegistryModelPropertySerializer(SyncServerSetupSettingsConstants.IdVersionNumberAsString, SyncRegistrySerializeConstants.ValueNameVersionNumberAsString, null, false, valueTypeStringVersion);
        }
    }
}
