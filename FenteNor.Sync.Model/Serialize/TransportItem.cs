using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace FenteNor.Sync.Model.Serialize
{
    /// <summary>
    /// Wire form of one model item: its id, the property type it belongs to, and its property
    /// values.
    /// </summary>
    [DataContract()]
    public class TransportItem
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
        /// Gets or sets properties.
        /// </summary>
        [DataMember()]
        public IList<TransportProperty> properties;
    }
}
