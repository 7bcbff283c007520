namespace FenteNor.Sync.Model.Serialize
{
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    

    /// <summary>
    /// An activity day is a sync item that also carries a nested list of activities.
    /// </summary>
    public class ActivityDaySyncItemXmlSerializer : SyncItemXmlSerializer
    {
        public ActivityDaySyncItemXmlSerializer(IModelItemType modelItemType) : base(modelItemType)
        {
                        // This uses the same property id as the favourite activities list in
                        // FavoriteActivityGroupSyncItemXmlSerializer.
                        this.AddXmlModelItemListMapPropertySerializer("1B14D7E7-4790-4A29-9EF1-4F1204F3B874", "Activities", "Activity", typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
        }
    }
}
