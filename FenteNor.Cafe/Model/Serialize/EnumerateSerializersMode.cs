/*
 * Flags for IModelObjectSerializer.EnumerateSerializers: recursion, depth-first order, and which
 * serializer kinds to exclude.
 */
using System;

namespace FenteNor.Cafe.Model.Serialize
{
  [Flags]
  public enum EnumerateSerializersMode
  {
    Unspecified = 0x0000,

    PerformRecursive = 0x0001,
    PerformDepthFirst = 0x0002,

    ExcludePropertySerializers = 0x0004,
    ExcludeItemSerializers = 0x0008,

    // every item serializer below, without the property serializers
    Comprehensive = PerformRecursive | ExcludePropertySerializers
  }
}
