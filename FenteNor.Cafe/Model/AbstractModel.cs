/*
 * Base of a model: the root item, committed through the serializer of the property that holds it.
 */
using System;
using System.Linq;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Model
{
  /// <summary>
  /// The root of the item tree. ModelItem.Model climbs from any item through parent properties
  /// until it reaches an IModel, and AbstractModel is one through IModelInternal, so items hung
  /// below it find it there.
  /// </summary>
  public class AbstractModel : ModelItem, IModelInternal
  {
    /// <summary>
    /// Both lists are created on first read by CreateItemList. They only refer to items, which keep
    /// their real owners.
    /// </summary>
    private IListMapModelItem<IModelItem> lockedItems;
    private IListMapModelItem<IModelItem> lockFailedItems;

    public AbstractModel( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
      // Items validate fully unless the caller lowers this mode after construction.
      ValidationMode = ValidationMode.OptionFull;
    }

    public IPlatformProvider PlatformProvider { get; set; }
    public ValidationMode ValidationMode { get; set; }
    private bool autoLockItems;

    /// <summary>
    /// While on, the items read from their files are locked; turning it on locks those that are
    /// read already.
    /// </summary>
    public bool AutoLockItems
    {
      get { return autoLockItems; }
      set
      {
        autoLockItems = value;
        if( value )
        {
          LockLoadedFileItems( this );
        }
      }
    }

    /// <summary>
    /// Recursive walk over properties that are already loaded. Values that are not yet read are
    /// skipped, so the walk itself loads nothing from storage. It goes over a copy of the property
    /// collection.
    /// </summary>
    private static void LockLoadedFileItems( IModelItemInternal item )
    {
      foreach( IModelPropertyInternal property in item.Properties.Values.ToList() )
      {
        IModelItemInternal child = property.Loaded ? property.ValueInternal as IModelItemInternal : null;
        if( child != null )
        {
          // Only items with their own file that have a persistence object and are not yet locked
          // are locked. Setting Locked also lists the item in LockedItems.
          if( child.IsFileBased && child.PersistenceObject != null && !child.Locked )
          {
            child.Locked = true;
          }
          LockLoadedFileItems( child );
          // The entries of a list are walked through the list's enumeration as well as through its
          // properties.
          IListMapModelItem list = child as IListMapModelItem;
          if( list != null )
          {
            foreach( IModelItemInternal entry in list.OfType<IModelItemInternal>() )
            {
              LockLoadedFileItems( entry );
            }
          }
        }
      }
    }
    public bool RoundModificationDatesToSeconds { get; set; }
    public string FolderFullName { get; set; }
    public Action<Action> PropertyChangedInvoker { get; set; }

    public IListMapModelItem<IModelItem> LockedItems
    {
      get { return lockedItems ?? ( lockedItems = CreateItemList() ); }
    }

    public IListMapModelItem<IModelItem> LockFailedItems
    {
      get { return lockFailedItems ?? ( lockFailedItems = CreateItemList() ); }
    }

    private static IListMapModelItem<IModelItem> CreateItemList()
    {
      // A list of plain model items. OwnsItems is false so Attach leaves each added item's
      // ParentObject as it is, and the item's Model and FileFullName still follow its real owner.
      ListMapModelItem<IModelItem> list = (ListMapModelItem<IModelItem>)new ListMapModelItemType( new ModelItemType( typeof( ModelItem ), typeof( IModelItem ) ) ).CreateInstance( true );
      list.OwnsItems = false;
      return list;
    }

    public virtual void Commit()
    {
      // The model is committed by the serializer of the property that holds it. If
      // PreprocessCommit returns false, neither Commit nor PostprocessCommit runs.
      IModelPropertyInternal parentProperty = ParentProperty;
      IModelPropertySerializerInternal serializer = parentProperty.PropertyType.PropertySerializer as IModelPropertySerializerInternal;
      if( serializer.PreprocessCommit( parentProperty ) )
      {
        serializer.Commit( parentProperty );
        serializer.PostprocessCommit( parentProperty );
      }
    }

    public string CreateGuid()
    {
      // Without a platform provider, a new Guid is formatted as 32 hex digits in 8-4-4-4-12 groups
      // with hyphens, in upper case.
      return PlatformProvider != null ? PlatformProvider.CreateGuid() : Guid.NewGuid().ToString( "D" ).ToUpperInvariant();
    }
  }

  /// <summary>
  /// Passes both constructor forms straight to ModelItemType.
  /// </summary>
  public class AbstractModelType : ModelItemType
  {
    public AbstractModelType( Type nativeType, Type nativeTypeInListMapModelItem )
      : base( nativeType, nativeTypeInListMapModelItem )
    {
    }

    public AbstractModelType( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }
  }
}
