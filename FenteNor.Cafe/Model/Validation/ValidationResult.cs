/*
 * Result a validator returns: a string error code and an IsAssignable flag, both of which remain
 * settable after construction.
 */
namespace FenteNor.Cafe.Model.Validation
{
  public class ValidationResult
  {
    #region Constructors

    public ValidationResult( string errorCode, bool isAssignable )
    {
      ErrorCode = errorCode;
      IsAssignable = isAssignable;
    }

    #endregion Constructors

    #region Properties

    public string ErrorCode { get; set; }
    public bool IsAssignable { get; set; }

    #endregion Properties
  }
}
