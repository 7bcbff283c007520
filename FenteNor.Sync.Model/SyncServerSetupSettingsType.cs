/*
 * Declares the model type of the server setup settings: a port number, URL prefix, language code
 * and version string. The inherited id property is turned into a fixed, persisted value.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
  public class SyncServerSetupSettingsType : ModelItemType
  {
    public SyncServerSetupSettingsType()
      : base( typeof( SyncServerSetupSettings ), typeof( ISyncServerSetupSettings ) )
    {
      IModelPropertyType idProperty = GetPropertyType(
       CafeModelConstants.IdId );
      // The inherited id property is adjusted rather than added, so every instance carries the
      // same persisted id, SyncServerModelConstants.IdSetupSettings.
      idProperty.PersistenceMode = PersistenceMode.Persisted;
      // The id is made read-only, so only its default value applies to it.
      idProperty.DefaultValue = SyncServerModelConstants.IdSetupSettings;
      idProperty.Accessibility = Accessibility.ReadOnly;

      base.AddPropertyType(
        SyncServerSetupSettingsConstants.IdPortNumber,
        "PortNumber",
        DataType.Integer,
        true,
        null, null,
        Accessibility.None,
        false, true, null );


      // Unlike PortNumber, which passes null, the three string settings pass an empty string in
      // the same argument position.
      base.AddPropertyType(
        SyncServerSetupSettingsConstants.IdUrlPrefix,
        "UrlPrefix",
        DataType.String,
        true,
        "", null,
        Accessibility.None,
        false, true, null );

      base.AddPropertyType(
        SyncServerSetupSettingsConstants.IdLanguageCode,
        "LanguageCode",
        DataType.String,
        true,
        "", null,
        Accessibility.None,
        false, true, null );

      base.AddPropertyType(
        SyncServerSetupSettingsConstants.IdVersionNumberAsString,
        "VersionNumberAsString",
        DataType.String,
        true,
        "", null,
        Accessibility.None,
        false, true, null );

    }


  }
}
