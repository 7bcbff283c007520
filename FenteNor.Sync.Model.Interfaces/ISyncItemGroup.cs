/*
 * A sync item that is also a container, holding child sync items in SyncItems.
 */
namespace FenteNor.Sync.Model
{
    using FenteNor.Cafe.Model;

    public interface ISyncItemGroup : ISyncItemContainer, ISyncItem
    {
        IListMapModelItem<ISyncItem> SyncItems { get; }
    }
}
