using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Sync.Model
{
  /// <summary>
  /// Setup options for the server: its address, port, URL prefix, language and version string.
  /// </summary>
  public class SyncServerSetupSettingsType : ModelItemType
  {
    public SyncServerSetupSettingsType()
      : base( typeof( SyncServerSetupSettings ), typeof( ISyncServerSetupSettings ) )
    {
      // This property type is inherited from the base, so it is looked up and changed here, not
      // added.
      IModelPropertyType propIpAddress = GetPropertyType(
       "C9E7033A-C611-4213-B6E0-3E1B7329C92B" );
      propIpAddress.PersistenceMode = PersistenceMode.Persisted;
      // The address field is made read-only, so only its default value applies to it.
      propIpAddress.DefaultValue = "D8D46428-8B9B-4FA6-A6B5-B01E695E7976";
      propIpAddress.Accessibility = Accessibility.ReadOnly;

      base.AddPropertyType(
        "43AC0034-98A2-4006-AAE0-55BE85FE89DC",
        "PortNumber",
        DataType.Integer,
        true,
        null, null,
        Accessibility.None,
        false, true, null );


      // Text options default to an empty string, not null.
      base.AddPropertyType(
        "6EEC939B-8657-4F88-90E4-2DB1E1C8329D",
        "UrlPrefix",
        DataType.String,
        true,
        "", null,
        Accessibility.None,
        false, true, null );

      base.AddPropertyType(
        "C619EAFA-C837-4F7C-9B9D-D9B469184C55",
        "LanguageCode",
        DataType.String,
        true,
        "", null,
        Accessibility.None,
        false, true, null );

      base.AddPropertyType(
        "94882769-6CAF-40D8-A04F-01C629336D2E",
        "VersionNumberAsString",
        DataType.String,
        true,
        "", null,
        Accessibility.None,
        false, true, null );

    }


  }
}
