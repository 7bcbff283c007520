namespace FenteNor.Sync.Model.Serialize
{
    using System;
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    

    /// <summary>
    /// Client-side partner data adds the server address, port, sync day limit, last sync time and
    /// visible-items-only flag.
    /// </summary>
    public class SyncClientPartnerDataXmlSerializer : SyncPartnerDataXmlSerializer
    {
        public SyncClientPartnerDataXmlSerializer(ModelItemType modelItemType) : base(modelItemType)
        {

            Type propertySerializerType = typeof(XmlSimpleAttributeValuePropertySerializer);
            // This ServerIpAddress uses a different property id from the one in the server
            // settings serializer, so the two are separate properties.
            this.AddXmlModelPropertySerializer("EEBB0A34-E9AC-40EF-A98F-B624D08B34A4", "ServerIpAddress", propertySerializerType, false, DataType.Undefined);
            Type propertySerializerType2 = typeof(XmlSimpleAttributeValuePropertySerializer);
            this.AddXmlModelPropertySerializer("3CBBA49F-9E66-41E5-A382-459FD884AC2E", "ServerPortNumber", propertySerializerType2, false, DataType.Undefined);
            // MaxSyncDays is the only one of these settings not written as a simple attribute.
            this.AddXmlModelPropertySerializer("41278168-D01F-4E92-BCE7-48F0B731E643", "MaxSyncDays", null, false, DataType.Undefined);
            Type propertySerializerType3 = typeof(XmlSimpleAttributeValuePropertySerializer);
            // Per its name, the last sync time is kept in UTC.
            this.AddXmlModelPropertySerializer("770CC267-339F-47BC-BD58-7522C590F067", "LastSyncTimeUtc", propertySerializerType3, false, DataType.Undefined);
            Type propertySerializerType4 = typeof(XmlSimpleAttributeValuePropertySerializer);
            this.AddXmlModelPropertySerializer("421FA317-023D-4341-8297-01D8D9751781", "SyncVisibleItemsOnly", propertySerializerType4, false, DataType.Undefined);
        }
    }
}
