namespace FenteNor.Sync.Model.Serialize
{
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    

    /// <summary>
    /// Server-side partner data adds the sync day limit and the visible-items-only flag to the
    /// shared partner lists.
    /// </summary>
    public class SyncServerPartnerDataXmlSerializer : SyncPartnerDataXmlSerializer
    {
        public SyncServerPartnerDataXmlSerializer(ModelItemType modelItemType) : base(modelItemType)
        {
                        // Written with the default serializer, whereas the client variant writes
                        // these settings as simple attributes.
                        this.AddXmlModelPropertySerializer("0F03C83D-FDDF-49E7-BEC8-89133F7E3D78", "MaxSyncDays", null, false, DataType.Undefined);
            
                        this.AddXmlModelPropertySerializer("2D6E7E34-5676-48A3-8370-8B3F99974F0A", "SyncVisibleItemsOnly", null, false, DataType.Undefined);
        }
    }
}
