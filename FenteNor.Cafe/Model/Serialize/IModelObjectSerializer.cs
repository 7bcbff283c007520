/*
 * Base serializer contract: yields serializers according to EnumerateSerializersMode flags.
 */
using System.Collections.Generic;

namespace FenteNor.Cafe.Model.Serialize
{
  public interface IModelObjectSerializer
  {
    IEnumerable<IModelObjectSerializer> EnumerateSerializers( EnumerateSerializersMode enumerateMode );
  }
}
