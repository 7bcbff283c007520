/*
 * Binds the client model type to its XML implementation: instances are created as
 * SyncClientModelWinXml, and the item serializer, built with this type, is
 * SyncClientModelXmlSerializer.
 */
namespace FenteNor.Sync.Model
{
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe;
    using FenteNor.Cafe.DataTypes;
    
    using FenteNor.Sync.Model.Serialize;

    public class SyncClientModelWinXmlType : SyncClientModelType
    {
        public SyncClientModelWinXmlType(IModelProperty parentProperty, IModelItemType itemType) : base(parentProperty, itemType)
        {
                        this.NativeType = typeof(SyncClientModelWinXml);

                        this.ItemSerializer = new SyncClientModelXmlSerializer(this);

        }
    }
}
