using FenteNor.Cafe.Model;

namespace FenteNor.Sync.Model
{
  /// <summary>
  /// Server-side settings item; for now it only holds the server IP address.
  /// </summary>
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
        return (string)GetPropertyValue( "4C8BEFBF-6BEB-4705-9654-458384B10533" );
      }
      set
      {
        SetPropertyValue( "4C8BEFBF-6BEB-4705-9654-458384B10533", value );
      }
    }


  }
}
