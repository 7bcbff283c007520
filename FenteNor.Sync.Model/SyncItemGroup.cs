/*
 * A sync item that also holds a child list of sync items, with factory methods that create
 * children through that list's item type.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;
using FenteNor.Latte.Model;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
  public class SyncItemGroup : SyncItem, ISyncItemGroup
  {
    public SyncItemGroup( IModelProperty parentProperty, IModelItemType itemType )
      :base( parentProperty, itemType )
    {
    }

    public IListMapModelItem<ISyncItem> SyncItems
    {
      get
      {
        // Returns null if the stored value is not a list map of ISyncItem.
        return GetPropertyValue( SyncItemGroupConstants.IdSyncItems ) as IListMapModelItem<ISyncItem>;
      }
    }

    public ISyncItem CreateSyncItem( LatteItemKind latteItemKind, string id )
    {
      // CreateItem builds the child from the SyncItems list property, and the id is set before the
      // child is returned.
      ISyncItem syncItem = CreateItem( SyncItemGroupConstants.IdSyncItems ) as ISyncItem;
      syncItem.Id = id;
      return syncItem;
    }

    /// <summary>
    /// Child groups are made from the same list's item type as CreateSyncItem.
    /// </summary>
    public ISyncItemGroup CreateSyncItemGroup( LatteItemKind latteItemKind, string id )
    {
      return CreateSyncItem( latteItemKind, id ) as ISyncItemGroup;
    }
  }
}
