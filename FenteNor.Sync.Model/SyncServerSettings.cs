/*
 * Model item exposing the sync server's IP address, stored in the property store under its
 * SyncServerSettingsConstants id. The getter casts to string, so a stored value of another type
 * throws.
 */
using FenteNor.Cafe.Model;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
  public class SyncServerSettings : ModelItem, ISyncServerSettings
  {
    public SyncServerSettings( IModelProperty parentProperty, IModelItemType itemType )
      :base( parentProperty, itemType )
    {
    }

    public string ServerIpAddress
    {
      get
      {
        return (string)GetPropertyValue( SyncServerSettingsConstants.IdServerIpAddress );
      }
      set
      {
        SetPropertyValue( SyncServerSettingsConstants.IdServerIpAddress, value );
      }
    }


  }
}
