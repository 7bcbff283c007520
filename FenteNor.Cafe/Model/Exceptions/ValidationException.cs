/*
 * Exception for failed validation, built either for one property and its rejected value (code
 * PropertyValidation) or for a whole item (code ItemValidation). The validator's ValidationResult
 * is kept for the handler.
 */
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model.Exceptions
{
  public class ValidationException : ModelException
  {
    #region Constructors

    public ValidationException( IModelProperty property, object value, ValidationResult validationResult )
      : base( CafeModelErrorCodes.PropertyValidation )
    {
      Property = property;
      PropertyValue = value;
      ValidationResult = validationResult;
    }
    public ValidationException( IModelItem item, ValidationResult validationResult )
      : base( CafeModelErrorCodes.ItemValidation )
    {
      Item = item;
      ValidationResult = validationResult;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Only the property constructor sets these, and only the item constructor sets Item; the
    /// others stay null unless assigned later.
    /// </summary>
    public IModelProperty Property { get; set; }
    public object PropertyValue { get; set; }

    public IModelItem Item { get; set; }

    public ValidationResult ValidationResult { get; set; }

    #endregion Properties
  }
}
