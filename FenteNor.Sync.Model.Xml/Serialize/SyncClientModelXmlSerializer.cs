/*
 * Serializes the client model as two partner-data child items. The client's own data goes through
 * SyncClientPartnerDataXmlSerializer, which adds connection and sync-limit fields, and the
 * server's data goes through the plain SyncPartnerDataXmlSerializer.
 */
namespace FenteNor.Sync.Model.Serialize
{
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    using FenteNor.Sync.Model.Constants;
    

    public class SyncClientModelXmlSerializer : XmlModelItemSerializer
    {
        public SyncClientModelXmlSerializer(IModelItemType modelItemType) : base(modelItemType)
        {
                        this.AddModelItemPropertySerializer(SyncClientModelConstants.IdClientPartnerData, typeof(SyncClientPartnerDataXmlSerializer), false);
                        this.AddModelItemPropertySerializer(SyncClientModelConstants.IdServerPartnerData, typeof(SyncPartnerDataXmlSerializer), false);

        }
    }
}
