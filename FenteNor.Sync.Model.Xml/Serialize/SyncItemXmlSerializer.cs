/*
 * Defines the common XML layout of a single sync item: its id, its UTC modification date, the
 * change and sync-action kinds, and the out-of-sync-scope flag. The activity-day and
 * favorite-group serializers derive from it, and the partner-data lists name it as the serializer
 * for each ISyncItem entry.
 */
namespace FenteNor.Sync.Model.Serialize
{
    using System;
    using FenteNor.Cafe.Model;
    using FenteNor.Cafe.Model.Serialize;
    using FenteNor.Cafe.Platform;
    using FenteNor.Cafe.DataTypes;
    using FenteNor.Cafe.Model.Constants;
    using FenteNor.Sync.Model.Constants;
    

    public class SyncItemXmlSerializer : XmlModelItemSerializer
    {
        public SyncItemXmlSerializer(IModelItemType modelItemType) : base(modelItemType)
        {

            this.AddXmlModelPropertySerializer(CafeModelConstants.IdId, SyncXmlSerializeConstants.XmlNameId, null, false, DataType.Unspecified);
            this.AddXmlModelPropertySerializer(SyncItemConstants.IdModificationDateUtc, SyncXmlSerializeConstants.XmlNameModificationDateUtc, null, false, DataType.Unspecified);
            // The two kind properties use the enum-value serializer, while the id, the date and
            // the scope flag pass null instead.
            Type propertySerializerType = typeof(XmlModelEnumValuePropertySerializer);
            this.AddXmlModelPropertySerializer(SyncItemConstants.IdChangeKind, SyncXmlSerializeConstants.XmlNameChangeKind, propertySerializerType, false, DataType.Unspecified);
            this.AddXmlModelPropertySerializer(SyncItemConstants.IdSyncActionKind, SyncXmlSerializeConstants.XmlNameSyncActionKind, propertySerializerType, false, DataType.Unspecified);
            this.AddXmlModelPropertySerializer(SyncItemConstants.IdIsOutOfSyncScope, SyncXmlSerializeConstants.XmlNameIsOutOfSyncScope, null, false, DataType.Unspecified);
        }
    }
}
