using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Sync.Model
{
  /// <summary>
  /// Client model root: partner data for the client and the server, plus a flag saying a sync is in
  /// progress.
  /// </summary>
  public class SyncClientModelType : AbstractModelType
  {
    public SyncClientModelType()
      :base( typeof( SyncClientModel ), typeof( ISyncClientModel ) )
    {
      Init();
    }

    public SyncClientModelType( IModelProperty parentProperty, IModelItemType itemType )
      :base( parentProperty, itemType )
    {
      Init();
    }

    private void Init()
    {
      // The two boolean arguments are the reverse of those given for ServerPartnerData below, so
      // the two entries are set up differently.
      base.AddModelItemPropertyType( "681C8E69-BC79-4658-8FE7-BFE3AF794F21",
        "ClientPartnerData",
        new SyncClientPartnerDataType(),
        true, false );

      base.AddModelItemPropertyType( "F79920DF-D1AA-45D3-85A0-E369EFC0CDFB",
        "ServerPartnerData",
        new SyncPartnerDataType(),
        false, true );

      // Its fourth argument is false, unlike most other flags here.
      base.AddPropertyType(
        "042E562F-07E1-4262-B1A1-A4B4C7019CC4",
        "SynchronizationRunning",
        DataType.Boolean,
        false,
        null, null,
        Accessibility.None,
        false, true, null );

    }
  }
}
