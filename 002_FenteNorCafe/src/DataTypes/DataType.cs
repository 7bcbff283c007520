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

    // Names that callers and serializers use for the same kinds
    None = Unspecified,
    Undefined = Unspecified,
    no_type = Unspecified,
    Bool = Boolean,
    boolean_type = Boolean,
    Int = Integer,
    Int32 = Integer,
    int_type = Integer,
    decimal_type = Decimal,
    date_type = Date,
    date_time_type = DateTime,
    date_time_raw_type = DateTimeUtc,
    DateTimeUTC = DateTimeUtc,
    string_type = String,
    time_type = Time,
    duration_type = Duration,
    ModelItemList = ModelItemListMap,
    LatteModel = ModelItem,
    Void = Unspecified,
    TipMiscDataTypeEnumeration = Enum,

    // kinds of values that only the transport of items names
    Byte = ListMapModelItem + 1,
    Double,
    Single,
    ModelItemSingleRef
  }
}
