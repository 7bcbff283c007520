/*
 * Adds to the shared partner-data layout the two sync limits the server stores for itself, the
 * maximum days to sync and the visible-items-only flag. Both pass null as the property serializer
 * type, unlike the attribute-value serializer the client subclass uses for its visible-items-only
 * flag.
 */
namespace FenteNor.Sync.Model.Serialize
{
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    using FenteNor.Sync.Model.Constants;
    

    public class SyncServerPartnerDataXmlSerializer : SyncPartnerDataXmlSerializer
    {
        public SyncServerPartnerDataXmlSerializer(ModelItemType modelItemType) : base(modelItemType)
        {
                        this.AddXmlModelPropertySerializer(SyncServerPartnerDataConstants.IdMaxSyncDays, SyncXmlSerializeConstants.XmlNameMaxSyncDays, null, false, DataType.Unspecified);
            
                        this.AddXmlModelPropertySerializer(SyncServerPartnerDataConstants.IdSyncVisibleItemsOnly, SyncXmlSerializeConstants.XmlNameSyncVisibleItemsOnly, null, false, DataType.Unspecified);
        }
    }
}
