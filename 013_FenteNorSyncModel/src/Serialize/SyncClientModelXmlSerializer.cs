namespace FenteNor.Sync.Model.Serialize
{
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    

    /// <summary>
    /// The client model stores partner data twice: once with client connection settings and once
    /// with only the shared lists.
    /// </summary>
    public class SyncClientModelXmlSerializer : XmlModelItemSerializer
    {
        public SyncClientModelXmlSerializer(IModelItemType modelItemType) : base(modelItemType)
        {
                        this.AddModelItemPropertySerializer("681C8E69-BC79-4658-8FE7-BFE3AF794F21", typeof(SyncClientPartnerDataXmlSerializer), false);
                        this.AddModelItemPropertySerializer("F79920DF-D1AA-45D3-85A0-E369EFC0CDFB", typeof(SyncPartnerDataXmlSerializer), false);

        }
    }
}
