/*
 * Fixed ids and names for the two item lists that IModel exposes as LockedItems and
 * LockFailedItems. Each id constant pairs with the name constant of the same suffix.
 */
namespace FenteNor.Cafe.Model.Constants
{
  public static class AbstractModelConstants
  {
    #region Constants

    public const string IdLockedItems = "E756C3D2-1A66-45A6-8D99-1075B2A4542B";
    public const string IdLockFailedItems = "8455FD36-B013-4003-957F-87B00164D326";

    public const string NameLockedItems = "LockedItems";
    public const string NameLockFailedItems = "LockFailedItems";

    #endregion Constants
  }
}
