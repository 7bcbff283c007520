/*
 * Root model contract: a model item that commits, holds the validation mode and the lock settings,
 * tracks locked and lock-failed items in two list maps, and produces GUID strings.
 * PropertyChangedInvoker is a settable delegate that receives an Action.
 */
using System;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model
{
  public interface IModel : IModelItem
  {
    #region Methods

    void Commit();

    #endregion Methods

    #region Properties

    ValidationMode ValidationMode { get; set; }

    bool AutoLockItems { get; set; }

    IListMapModelItem<IModelItem> LockedItems { get; }
    IListMapModelItem<IModelItem> LockFailedItems { get; }

    bool RoundModificationDatesToSeconds { get; set; }

    string CreateGuid();

    string FolderFullName { get; }

    Action<Action> PropertyChangedInvoker { get; set; }

    #endregion Properties
  }
}
