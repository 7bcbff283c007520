/*
 * Exception that identifies a failure by a numeric code from CafeModelErrorCodes plus a list of
 * parameter objects, instead of passing a message text to the base Exception.
 */
using System;
using System.Collections.Generic;

namespace FenteNor.Cafe.Model.Exceptions
{
  public class ModelException : Exception
  {
    #region Fields

    private int errorCode = CafeModelErrorCodes.Unknown;
    /// <summary>
    /// Starts as an empty list, so Parameters is never null, even when a caller passes a null
    /// params array.
    /// </summary>
    private IList<object> parameters = new List<object>();

    #endregion Fields

    #region Constructors

    public ModelException( int errorCode, params object[] parameters )
    {
      ErrorCode = errorCode;

      if( parameters != null )
      {
        // The list constructor copies the array, so later changes to the caller's array do not
        // reach the exception.
        this.parameters = new List<object>( parameters );
      }
    }
    public ModelException( int errorCode, Exception innerException, params object[] parameters )
      : base( null, innerException )
    {
      ErrorCode = errorCode;

      if( parameters != null )
      {
        this.parameters = new List<object>( parameters );
      }
    }

    #endregion Constructors

    #region Properties

    public int ErrorCode
    {
      get { return errorCode; }
      set { errorCode = value; }
    }

    public IList<object> Parameters
    {
      get { return parameters; }
    }

    #endregion Properties
  }
}
