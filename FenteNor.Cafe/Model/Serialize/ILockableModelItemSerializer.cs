/*
 * Item serializer that can also lock an item, unlock it and report whether it is locked.
 */
namespace FenteNor.Cafe.Model.Serialize
{
  public interface ILockableModelItemSerializer : IModelItemSerializer
  {
    #region Methods

    void LockItem( IModelItem item );
    void UnlockItem( IModelItem item );

    bool IsLocked( IModelItem item );

    #endregion Methods
  }
}
