/*
 * Shared partner data: a sync date range, a version number, and one sync item collection per Latte
 * item kind, with two kinds held as item groups.
 */
namespace FenteNor.Sync.Model
{
    using System;
    using FenteNor.Cafe.Model;
    using FenteNor.Latte.Model;

    public interface ISyncPartnerData : ISyncItemContainer, IModelItem
    {
        DateTime FromSyncDate { get; set; }

        DateTime TillSyncDate { get; set; }

        IListMapModelItem<ISyncItem> WorkTypeSyncItems { get; }

        IListMapModelItem<ISyncItem> ProjectSyncItems { get; }

        IListMapModelItem<ISyncItem> CollaborationTypeSyncItems { get; }

        IListMapModelItem<ISyncItem> PersonSyncItems { get; }

        IListMapModelItem<ISyncItem> LeaveTypeSyncItems { get; }

        IListMapModelItem<ISyncItem> HourlyRateSyncItems { get; }

        IListMapModelItem<ISyncItemGroup> FavoriteActivityGroupSyncItems { get; }

        IListMapModelItem<ISyncItemGroup> ActivityDaySyncItems { get; }

        /// <summary>
        /// Returns the non-generic collection type, so one call can serve kinds held as ISyncItem
        /// and as ISyncItemGroup.
        /// </summary>
        IListMapModelItem GetSyncItems(LatteItemKind latteItemKind);

        void ClearSyncItems();

        ModelVersionNumber VersionNumber { get; set; }
    }
}
