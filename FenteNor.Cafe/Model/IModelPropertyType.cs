/*
 * Describes one property of an item type and is itself an IModelProperty. It holds the data type,
 * the default and initial values, the persistence mode, flags for technical, synchronizable and
 * with-parent loading or creation, the serializer, the validator and the access rules. It also
 * creates property instances for a parent item.
 */
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model
{
  public interface IModelPropertyType : IModelProperty
  {
    #region Methods

    bool IsInitialValue( object value, IModelProperty property );
    object GetInitialValue( IModelProperty property );
    void SetInitialValue( object initialValue );

    IModelProperty CreateInstance( IModelItem parentModelItem, bool neverCommitted );

    #endregion Methods

    #region Properties

    // name shown to user
    string Name { get; set; }

    DataType DataType { get; set; }

    object DefaultValue { get; set; }

    // model property
    PersistenceMode PersistenceMode { get; set; }
    bool IsTechnical { get; set; }
    bool IsSynchronizable { get; set; }
    bool LoadWithParent { get; set; }
    bool CreateWithParent { get; set; }

    // serialization
    IModelPropertySerializer PropertySerializer { get; set; }

    // validation
    IModelPropertyValidator Validator { get; set; }
    /// <summary>
    /// Gates reads and writes by model state; CafeModelErrorCodes has NoAllowWrite codes with
    /// matching names.
    /// </summary>
    Accessibility Accessibility { get; set; }

    #endregion Properties
  }
}
