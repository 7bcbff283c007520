/*
 * Factory contract for sync items and item groups, keyed by Latte item kind and an id.
 */
namespace FenteNor.Sync.Model
{
    using FenteNor.Latte.Model;

    public interface ISyncItemContainer
    {
        ISyncItem CreateSyncItem(LatteItemKind latteItemKind, string id);

        ISyncItemGroup CreateSyncItemGroup(LatteItemKind latteItemKind, string itemsId);
    }
}
