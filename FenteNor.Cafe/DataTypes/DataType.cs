/*
 * Value kinds used by IModelPropertyType.DataType and IModelPropertySerializer.SourceDataType,
 * numbered upward from Unspecified = 0.
 */
namespace FenteNor.Cafe.DataTypes
{
  public enum DataType
  {
    Unspecified = 0,
    Boolean,
    Date,
    DateTime,
    DateTimeUtc,
    Decimal,
    Enum,
    Integer,
    LocalizableString,
    ModelItem,
    Object,
    String,
    Time,
    Duration,
    VersionNumber,
    ModelItemListMap,
    ListMapModelItem,

    // kinds of values that only the transport of items names
    Byte = ListMapModelItem + 1,
    Double,
    Single,
    ModelItemSingleRef
  }
}
