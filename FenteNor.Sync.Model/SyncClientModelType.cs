/*
 * Declares the model type of the sync client: a client partner data item, a server partner data
 * item and a Boolean SynchronizationRunning flag.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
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

    /// <summary>
    /// Both constructors run this, so the three property types exist whether the type is built as a
    /// root model or under a parent property.
    /// </summary>
    private void Init()
    {
      base.AddModelItemPropertyType( SyncClientModelConstants.IdClientPartnerData,
        "ClientPartnerData",
        new SyncClientPartnerDataType(),
        true, false );

      base.AddModelItemPropertyType( SyncClientModelConstants.IdServerPartnerData,
        "ServerPartnerData",
        new SyncPartnerDataType(),
        false, true );

      base.AddPropertyType(
        SyncClientModelConstants.IdSynchronizationRunning,
        "SynchronizationRunning",
        DataType.Boolean,
        false,
        null, null,
        Accessibility.None,
        false, true, null );

    }
  }
}
