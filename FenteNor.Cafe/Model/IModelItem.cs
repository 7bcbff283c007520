/*
 * Contract for a model item: a string id, its item type, change notification, per-property lookup
 * and validators, copying under a target parent, locking and file location.
 */
using System.ComponentModel;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model
{
  public interface IModelItem : INamedModelObject, INotifyPropertyChanged
  {
    #region Methods

    IModelItemType ItemType { get; }

    /// <summary>
    /// The property that holds the item.
    /// </summary>
    IModelPropertyInternal ParentObject { get; }

    /// <summary>
    /// The defaults are propertyTypeId null and createIfNull true, so a call with only an id passes
    /// true for creation.
    /// </summary>
    IModelProperty GetProperty( string propertyId, string propertyTypeId = null, bool createIfNull = true );

    IModelObject CreateCopy( CopyMode copyMode, IModelItem targetParentItem );

    IModelPropertyValidator GetPropertyValidator( string propertyId );

    #endregion Methods

    #region Properties

    bool IsLockable { get; }
    bool Locked { get; set; }

    bool IsFileBased { get; }

    string FileFullName { get; }
    string RootFolderFullName { get; }

    #endregion Properties
  }
}
