namespace FenteNor.Sync.Model.Serialize
{
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    

    /// <summary>
    /// A favourite activity group is a sync item that also holds a nested list of favourite
    /// activities.
    /// </summary>
    public class FavoriteActivityGroupSyncItemXmlSerializer : SyncItemXmlSerializer
    {
        public FavoriteActivityGroupSyncItemXmlSerializer(IModelItemType modelItemType) : base(modelItemType)
        {
                        this.AddXmlModelItemListMapPropertySerializer("1B14D7E7-4790-4A29-9EF1-4F1204F3B874", "FavoriteActivities", "FavoriteActivity", typeof(ISyncItem), typeof(SyncItemXmlSerializer), false, false);
        }
    }
}
