using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FenteNor.Sync.Model;
using FenteNor.Latte.Model;

namespace FenteNor.Sync.Model.Serialize
{
    /// <summary>
    /// Since value is typed as Object, the data contract serializer needs every runtime type it may
    /// hold listed here as a known type. Any new value type must be added.
    /// </summary>
    [DataContract()]
    [KnownType(typeof(ChangeKind))]
    [KnownType(typeof(TransportItem[]))]
    [KnownType(typeof(SyncActionKind))]
    [KnownType(typeof(WorkTypeImageSourceType))]
    [KnownType(typeof(TipDayOfWeek))]
    [KnownType(typeof(LatteFlagState))]
    [KnownType(typeof(Dictionary<String, String>))]
    public class TransportProperty
    {
        // Properties
        /// <summary>
        /// Gets or sets id.
        /// </summary>
        [DataMember()]
        public String id;

        /// <summary>
        /// Gets or sets propertyTypeId.
        /// </summary>
        [DataMember()]
        public String propertyTypeId;

        /// <summary>
        /// Gets or sets propertyTypeName.
        /// </summary>
        [DataMember()]
        public String propertyTypeName;

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        [DataMember()]
        public Object value;
    }
}
