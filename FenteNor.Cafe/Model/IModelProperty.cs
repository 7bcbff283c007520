/*
 * Named property instance carrying its property type, a settable object value and an initial-value
 * flag.
 */
namespace FenteNor.Cafe.Model
{
  public interface IModelProperty : INamedModelObject
  {
    #region Properties

    IModelPropertyType PropertyType { get; }

    object Value { get; set; }

    bool HasInitialValue { get; }

    #endregion Properties
  }
}
