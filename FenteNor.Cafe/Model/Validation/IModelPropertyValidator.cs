/*
 * Validates a candidate value for a property, returning a ValidationResult.
 */
namespace FenteNor.Cafe.Model.Validation
{
  public interface IModelPropertyValidator
  {
    ValidationResult Validate( object value, IModelProperty property, bool throwException );
  }
}
