/*
 * Binds the server model type to its XML implementation: instances are created as
 * SyncServerModelWinXml, and SyncServerModelXmlSerializer, built with this type, handles reading
 * and writing.
 */
namespace FenteNor.Sync.Model
{
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe;
    using FenteNor.Cafe.DataTypes;
    
    using FenteNor.Sync.Model.Serialize;

    public class SyncServerModelWinXmlType : SyncServerModelType
    {
        public SyncServerModelWinXmlType(IModelProperty parentProperty, IModelItemType itemType) : base(parentProperty, itemType)
        {
                        this.NativeType = typeof(SyncServerModelWinXml);

                        this.ItemSerializer = new SyncServerModelXmlSerializer(this);

        }
    }
}
