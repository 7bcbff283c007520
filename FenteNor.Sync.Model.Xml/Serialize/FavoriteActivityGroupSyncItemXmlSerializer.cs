/*
 * Has the same shape as the activity-day serializer but uses the favorite-activity element names:
 * the base sync-item fields plus the IdSyncItems list, with each ISyncItem entry handled by
 * SyncItemXmlSerializer.
 */
namespace FenteNor.Sync.Model.Serialize
{
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    using FenteNor.Sync.Model.Constants;
    

    public class FavoriteActivityGroupSyncItemXmlSerializer : SyncItemXmlSerializer
    {
        public FavoriteActivityGroupSyncItemXmlSerializer(IModelItemType modelItemType) : base(modelItemType)
        {
                        this.AddXmlModelItemListMapPropertySerializer(SyncItemGroupConstants.IdSyncItems, SyncXmlSerializeConstants.XmlNameFavoriteActivities, SyncXmlSerializeConstants.XmlNameFavoriteActivity, typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
        }
    }
}
