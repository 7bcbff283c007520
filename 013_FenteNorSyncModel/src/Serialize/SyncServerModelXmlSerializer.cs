namespace FenteNor.Sync.Model.Serialize
{
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    

    /// <summary>
    /// The server model combines settings in an XML file, setup settings kept in the registry, and
    /// both forms of partner data.
    /// </summary>
    public class SyncServerModelXmlSerializer : XmlModelItemSerializer
    {
        public SyncServerModelXmlSerializer(IModelItemType modelItemType) : base(modelItemType)
        {
                        this.AddModelItemPropertySerializer("0301B9D2-4789-441F-9D8A-1F50C8B2E68C", typeof(SyncServerSettingsXmlSerializer), false);
                        // The setup settings are the one part of the server model stored in the
                        // registry instead of XML.
                        this.AddModelItemPropertySerializer("D8D46428-8B9B-4FA6-A6B5-B01E695E7976", typeof(SyncServerSetupSettingsRegistrySerializer), false);
                        this.AddModelItemPropertySerializer("70041753-938D-476C-B40A-D2D9AB921476", typeof(SyncServerPartnerDataXmlSerializer), false);
                        this.AddModelItemPropertySerializer("AD05CADF-22FA-4852-89CE-EDBCCEB55043", typeof(SyncPartnerDataXmlSerializer), false);

        }
    }
}
