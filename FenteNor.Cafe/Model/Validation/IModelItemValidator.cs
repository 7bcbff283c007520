/*
 * Validates a whole item and returns a ValidationResult.
 */
namespace FenteNor.Cafe.Model.Validation
{
  public interface IModelItemValidator
  {
    ValidationResult Validate( IModelItem item, bool throwException );
  }
}
