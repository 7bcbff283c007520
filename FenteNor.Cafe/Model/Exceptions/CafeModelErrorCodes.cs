/*
 * Integer codes stored in ModelException.ErrorCode, grouped into write-access, null, XML type,
 * argument, validation, locking and file failures; Unknown (0) is what a ModelException holds
 * before a code is assigned.
 */
namespace FenteNor.Cafe.Model.Exceptions
{
  public class CafeModelErrorCodes
  {
    #region Constants

    public const int Unknown = 0;

    public const int NoAllowWriteBeforeConnect = 1;
    public const int NoAllowWriteAfterConnect = 2;
    public const int NoAllowWriteAfterCommit = 3;

    public const int NullValueNotAllowed = 4;

    public const int UnsupportedXmlDataType = 5;

    public const int IllegalPropertyValue = 6;
    public const int IndexOutOfRange = 7;
    public const int IllegalParameter = 8;
    public const int IllegalOperation = 9;

    public const int DataTypeMismatch = 10;
    /// <summary>
    /// ValidationException uses PropertyValidation and ItemValidation for its property and item
    /// constructors respectively.
    /// </summary>
    public const int PropertyValidation = 11;
    public const int ItemValidation = 12;

    public const int LockFailed = 13;
    public const int LoadItemFromFileFailed = 14;
    public const int CreateDirectoryFailed = 15;

    #endregion Constants
  }
}
