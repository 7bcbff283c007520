/*
 * Serializes activity-day items by reusing the base sync-item fields and adding one list property,
 * IdSyncItems, whose ISyncItem entries are written with SyncItemXmlSerializer under the activities
 * container and activity entry element names.
 */
namespace FenteNor.Sync.Model.Serialize
{
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    using FenteNor.Sync.Model.Constants;
    

    public class ActivityDaySyncItemXmlSerializer : SyncItemXmlSerializer
    {
        public ActivityDaySyncItemXmlSerializer(IModelItemType modelItemType) : base(modelItemType)
        {
                        this.AddXmlModelItemListMapPropertySerializer(SyncItemGroupConstants.IdSyncItems, SyncXmlSerializeConstants.XmlNameActivities, SyncXmlSerializeConstants.XmlNameActivity, typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
        }
    }
}
