namespace FenteNor.Sync.Model.Serialize
{
    using System;
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    

    /// <summary>
    /// Base serializer for every synchronised item: identity, modification time, change and sync
    /// action state, and the scope flag.
    /// </summary>
    public class SyncItemXmlSerializer : XmlModelItemSerializer
    {
        public SyncItemXmlSerializer(IModelItemType modelItemType) : base(modelItemType)
        {

            // The Id property id matches the one in SyncPartnerDataXmlSerializer, so both use the
            // same identifier property.
            this.AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id", null, false, DataType.Undefined);
            this.AddXmlModelPropertySerializer("002A3C28-93DC-4347-96CD-F7A765D15BA3", "ModificationDateUTC", null, false, DataType.Undefined);
            Type propertySerializerType = typeof(XmlModelEnumValuePropertySerializer);
            // Both kind properties are written as enum values rather than the default format.
            this.AddXmlModelPropertySerializer("45824617-84E4-4381-B8D3-9474FBEC9A32", "ChangeKind", propertySerializerType, false, DataType.Undefined);
            Type propertySerializerType2 = typeof(XmlModelEnumValuePropertySerializer);
            this.AddXmlModelPropertySerializer("89BDDE72-B645-4AA5-9943-034EF62EF9EC", "SyncActionKind", propertySerializerType2, false, DataType.Undefined);
            // Changing the order of these registrations may change the element order in files that
            // are already written.
            this.AddXmlModelPropertySerializer("BA1BBB2A-A29E-468E-A31D-FA6542137EB7", "IsOutOfSyncScope", null, false, DataType.Undefined);
        }
    }
}
