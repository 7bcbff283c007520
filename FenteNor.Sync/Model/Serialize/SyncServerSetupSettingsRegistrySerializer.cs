/*
 * Maps four sync server setup settings properties onto named values under one key in
 * HKEY_LOCAL_MACHINE, relying on the base registry serializer for the reading and writing. The key
 * path comes from SyncRegistryConstants, which defines it as a bare key name in Windows CE builds
 * and as a full SOFTWARE path otherwise.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Sync.Model.Constants;
using FenteNor.Sync.Windows;
using Microsoft.Win32;

namespace FenteNor.Sync.Model.Serialize
{
    public class SyncServerSetupSettingsRegistrySerializer : RegistryModelItemSerializer
    {
        public SyncServerSetupSettingsRegistrySerializer(IModelItemType modelItemType)
            : base(modelItemType, Registry.LocalMachine, SyncRegistryConstants.KeyFullNameTipAppSync)
        {
            // Each mapping pairs a property id with a value name and a data type. Only the port
            // number is declared as an integer; the URL prefix, language code and version are
            // strings.
            this.AddRegistryModelPropertySerializer(SyncServerSetupSettingsConstants.IdPortNumber, SyncRegistrySerializeConstants.ValueNamePortNumber, null, false, DataType.Integer);

            this.AddRegistryModelPropertySerializer(SyncServerSetupSettingsConstants.IdUrlPrefix,
                SyncRegistrySerializeConstants.ValueNameUrlPrefix, null, false, DataType.String);

            this.AddRegistryModelPropertySerializer(SyncServerSetupSettingsConstants.IdLanguageCode,
                SyncRegistrySerializeConstants.ValueNameLanguageCode, null, false, DataType.String);

            this.AddRegistryModelPropertySerializer(SyncServerSetupSettingsConstants.IdVersionNumberAsString, SyncRegistrySerializeConstants.ValueNameVersionNumberAsString, null, false, DataType.String);
        }
    }
}
