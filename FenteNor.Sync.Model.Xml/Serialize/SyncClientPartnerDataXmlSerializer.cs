/*
 * Extends the shared partner-data serializer with client-side settings: the server address and
 * port, the maximum number of days to sync, the last sync time in UTC and the visible-items-only
 * flag. The base constructor runs first, so these fields are registered after the id, the version
 * number and the item lists.
 */
namespace FenteNor.Sync.Model.Serialize
{
    using System;
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    using FenteNor.Sync.Model.Constants;
    

    public class SyncClientPartnerDataXmlSerializer : SyncPartnerDataXmlSerializer
    {
        public SyncClientPartnerDataXmlSerializer(ModelItemType modelItemType) : base(modelItemType)
        {

            Type propertySerializerType = typeof(XmlSimpleAttributeValuePropertySerializer);
            this.AddXmlModelPropertySerializer(SyncClientPartnerDataConstants.IdServerIpAddress, SyncXmlSerializeConstants.XmlNameServerIpAddress, propertySerializerType, false, DataType.Unspecified);
            this.AddXmlModelPropertySerializer(SyncClientPartnerDataConstants.IdServerPortNumber, SyncXmlSerializeConstants.XmlNameServerPortNumber, propertySerializerType, false, DataType.Unspecified);
            // Unlike its neighbours, this field passes null as the property serializer type, so it
            // does not use the attribute-value serializer that the other four share.
            this.AddXmlModelPropertySerializer(SyncClientPartnerDataConstants.IdMaxSyncDays, SyncXmlSerializeConstants.XmlNameMaxSyncDays, null, false, DataType.Unspecified);
            this.AddXmlModelPropertySerializer(SyncClientPartnerDataConstants.IdLastSyncTimeUtc, SyncXmlSerializeConstants.XmlNameLastSyncTimeUtc, propertySerializerType, false, DataType.Unspecified);
            this.AddXmlModelPropertySerializer(SyncClientPartnerDataConstants.IdSyncVisibleItemsOnly, SyncXmlSerializeConstants.XmlNameSyncVisibleItemsOnly, propertySerializerType, false, DataType.Unspecified);
        }
    }
}
