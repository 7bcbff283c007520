/*
 * Serializes the server model as four child items: its settings file, setup settings handled by a
 * registry-based serializer, the server's own partner data with its extra sync limits, and the
 * client partner data using the base partner-data serializer. The client model swaps which side
 * uses the extended serializer.
 */
namespace FenteNor.Sync.Model.Serialize
{
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    using FenteNor.Sync.Model.Constants;
    

    public class SyncServerModelXmlSerializer : XmlModelItemSerializer
    {
        public SyncServerModelXmlSerializer(IModelItemType modelItemType) : base(modelItemType)
        {
                        this.AddModelItemPropertySerializer(SyncServerModelConstants.IdSettings, typeof(SyncServerSettingsXmlSerializer), false);
                        this.AddModelItemPropertySerializer(SyncServerModelConstants.IdSetupSettings, typeof(SyncServerSetupSettingsRegistrySerializer), false);
                        this.AddModelItemPropertySerializer(SyncServerModelConstants.IdServerPartnerData, typeof(SyncServerPartnerDataXmlSerializer), false);
                        this.AddModelItemPropertySerializer(SyncServerModelConstants.IdClientPartnerData, typeof(SyncPartnerDataXmlSerializer), false);

        }
    }
}
