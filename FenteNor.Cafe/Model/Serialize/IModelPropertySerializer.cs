/*
 * Serializer for one property type, linked to its parent item serializer and to an ItemSerializer.
 * It carries the source data type, the persistence name, and the save-default and
 * reload-after-commit flags.
 */
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Cafe.Model.Serialize
{
  public interface IModelPropertySerializer : IModelObjectSerializer
  {
    #region Properties

    DataType SourceDataType { get; set; }
    bool SaveDefaultValue { get; set; }

    IModelItemSerializer ParentItemSerializer { get; set; }
    IModelPropertyType PropertyType { get; set; }
    IModelItemSerializer ItemSerializer { get; set; }

    // serialization-specific
    string PersistenceName { get; set; }
    bool ReloadAfterCommit { get; set; }

    #endregion Properties
  }
}
