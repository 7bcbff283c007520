/*
 * Serializer for one item type, holding its property serializers, a lookup by property type id,
 * and a link to a parent property serializer.
 */
using System.Collections.Generic;

namespace FenteNor.Cafe.Model.Serialize
{
  public interface IModelItemSerializer : IModelObjectSerializer
  {
    IModelPropertySerializer GetPropertySerializer( string propertyTypeId );

    IModelPropertySerializer ParentPropertySerializer { get; set; }

    IModelItemType ItemType { get; set; }
    IList<IModelPropertySerializer> PropertySerializers { get; }
  }
}
