/*
 * Base of every model item: its properties by id, created on first use from the item type's
 * property types, its owner property and the object it is stored in.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using FenteNor.Cafe.Model.Constants;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model
{
  /// <summary>
  /// Base of the items that are found by their id.
  /// </summary>
  public abstract class NamedModelObject
  {
    public const string IdPropertyId = CafeModelConstants.IdId;
  }

  /// <summary>
  /// Stores its state in properties that GetProperty creates on demand from the item type. An item
  /// therefore starts with an empty dictionary even though its type defines property types.
  /// </summary>
  public class ModelItem : NamedModelObject, IModelItemInternal
  {
    /// <summary>
    /// Keyed by property id; filled lazily by GetProperty and emptied by Unload.
    /// </summary>
    private readonly IDictionary<string, IModelPropertyInternal> properties = new Dictionary<string, IModelPropertyInternal>();
    /// <summary>
    /// Used only when the item type has no Id property type.
    /// </summary>
    private string id;

    public ModelItem( IModelProperty parentProperty, IModelItemType itemType )
    {
      ParentObject = parentProperty as IModelPropertyInternal;
      ItemType = itemType;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public IModelItemType ItemType { get; protected set; }
    public IModelPropertyInternal ParentObject { get; set; }
    public object PersistenceObject { get; set; }
    public bool Modified { get; set; }
    public bool Loaded { get; set; }
    public bool NeverCommitted { get; set; }
    public bool MarkedForDelete { get; set; }
    public bool MarkedForCommit { get; set; }
    private bool locked;

    /// <summary>
    /// A locked item is listed in its model's LockedItems until it is unlocked.
    /// </summary>
    public bool Locked
    {
      get { return locked; }
      set
      {
        // The flag is set first; the model list is then brought in line. The Contains check stops
        // duplicate entries. An item with no model only gets the flag and is not listed later when
        // it joins a model.
        locked = value;
        IModel model = Model;
        if( model != null && model.LockedItems.Contains( this ) != value )
        {
          if( value )
          {
            model.LockedItems.Add( this );
          }
          else
          {
            model.LockedItems.Remove( this );
          }
        }
      }
    }

    public IDictionary<string, IModelPropertyInternal> Properties
    {
      get { return properties; }
    }

    public IModelPropertyInternal ParentProperty
    {
      get { return ParentObject; }
    }

    public virtual string Id
    {
      // ModelItemType always adds an Id property type, so items of such a type keep their id in
      // that property and not in the field.
      get { return HasIdProperty ? GetPropertyValue( CafeModelConstants.IdId ) as string : id; }
      set
      {
        if( HasIdProperty )
        {
          // Ids are set without running the validator.
          SetPropertyValue( CafeModelConstants.IdId, value, false );
        }
        else
        {
          id = value;
        }
      }
    }

    private bool HasIdProperty
    {
      // An item type that is its own ItemType keeps its id in the field.
      get { return ItemType != null && ItemType != this && ItemType.GetPropertyType( CafeModelConstants.IdId ) != null; }
    }

    /// <summary>
    /// The model that holds this item.
    /// </summary>
    public IModel Model
    {
      get
      {
        // Example path: an element → its element property → the list → the list's property → the
        // model. Null when the chain ends before an IModel is reached.
        IModelItem item = this;
        while( item != null && !( item is IModel ) )
        {
          IModelPropertyInternal parent = ( (IModelItemInternal)item ).ParentObject;
          item = parent != null ? parent.ParentObject : null;
        }
        return item as IModel;
      }
    }

    public IModelProperty GetProperty( string propertyId, string propertyTypeId = null, bool createIfNull = true )
    {
      IModelPropertyInternal property;
      // The property type is found by propertyTypeId, or else by propertyId, so several properties
      // of one type can live under different ids. New properties take the item's NeverCommitted
      // flag. The result is null when nothing is stored and either createIfNull is false or the
      // type is unknown.
      if( !properties.TryGetValue( propertyId, out property ) && createIfNull && ItemType != null )
      {
        IModelPropertyType propertyType = ItemType.GetPropertyType( propertyTypeId ?? propertyId );
        if( propertyType != null )
        {
          property = (IModelPropertyInternal)propertyType.CreateInstance( this, NeverCommitted );
          property.Id = propertyId;
          properties[propertyId] = property;
        }
      }
      return property;
    }

    public object GetPropertyValue( string propertyId )
    {
      IModelProperty property = GetProperty( propertyId );
      return property != null ? property.Value : null;
    }

    /// <summary>
    /// Sets a value; with validate the property type's validator checks it first and throws a
    /// ValidationException when it refuses the value.
    /// </summary>
    public void SetPropertyValue( string propertyId, object value, bool validate = true )
    {
      // The id must name a property type of the item type, because the property is used without a
      // null check.
      IModelProperty property = GetProperty( propertyId );
      if( validate && property.PropertyType.Validator != null )
      {
        property.PropertyType.Validator.Validate( value, property, true );
      }
      property.Value = value;
    }

    /// <summary>
    /// Creates an item for an item property: for a list property an element of the list's item
    /// type that the caller adds, else an item set as the property's value.
    /// </summary>
    public IModelItem CreateItem( string propertyId )
    {
      IModelProperty property = GetProperty( propertyId );
      IListMapModelItem list = property.Value as IListMapModelItem;
      if( list != null )
      {
        // For a list, the new element is not added; the caller adds it to the list.
        return ( (ListMapModelItemType)list.ItemType ).ElementItemType.CreateInstance( true );
      }
      IModelItem item = ( (IModelItemPropertyType)property.PropertyType ).ItemType.CreateInstance( true );
      property.Value = item;
      return item;
    }

    public IModelPropertyValidator GetPropertyValidator( string propertyId )
    {
      IModelProperty property = GetProperty( propertyId );
      return property != null ? property.PropertyType.Validator : null;
    }

    public bool IsLockable
    {
      get { return false; }
    }

    public bool IsFileBased
    {
      get { return ItemType != null && ItemType.ItemSerializer is IFileModelItemSerializerInternal; }
    }

    public string FileFullName
    {
      get
      {
        IFileModelItemSerializerInternal serializer = ItemType != null ? ItemType.ItemSerializer as IFileModelItemSerializerInternal : null;
        // Path from the file serializer, using the holding property and its parent folder. Null
        // for items without a file serializer.
        return serializer != null ? serializer.GetFileFullName( ParentObject, serializer.GetParentFolder( ParentObject ), false ) : null;
      }
    }

    public string RootFolderFullName
    {
      get
      {
        IFileModelItemSerializerInternal serializer = ItemType != null ? ItemType.ItemSerializer as IFileModelItemSerializerInternal : null;
        return serializer != null ? serializer.GetRootFolderFullName( ParentObject, serializer.GetParentFolder( ParentObject ), false ) : null;
      }
    }

    public virtual IModelObject CreateCopy( CopyMode copyMode )
    {
      return CreateCopy( copyMode, null );
    }

    public virtual IModelObject CreateCopy( CopyMode copyMode, IModelItem targetParentItem )
    {
      // The copy is a new, never-committed, unparented instance of the same type. With
      // PerformNewDefiningIds, its Id property is not copied.
      IModelItemInternal copy = (IModelItemInternal)ItemType.CreateInstance( true );
      UpdateMode updateMode = ( copyMode & CopyMode.PerformNewDefiningIds ) != 0 ? UpdateMode.ExcludeDefiningIds : UpdateMode.Unspecified;
      copy.UpdateFrom( this, updateMode );
      return copy;
    }

    public virtual bool CompareTo( IModelObject modelObject, CompareMode compareMode )
    {
      IModelItem other = modelObject as IModelItem;
      // Item types are compared by reference.
      if( other == null || other.ItemType != ItemType )
      {
        return false;
      }
      // GetPropertyValue and GetProperty create missing properties, so comparing fills the
      // property dictionaries of both items. Nested model objects compare recursively with the
      // same mode; other values compare with Equals.
      foreach( IModelPropertyType propertyType in ComparedPropertyTypes( ( compareMode & CompareMode.ExcludeDefiningIds ) != 0 ) )
      {
        object value = GetPropertyValue( propertyType.Id );
        object otherValue = other.GetProperty( propertyType.Id ).Value;
        IModelObject valueObject = value as IModelObject;
        if( valueObject != null ? !valueObject.CompareTo( otherValue as IModelObject, compareMode ) : !Equals( value, otherValue ) )
        {
          return false;
        }
      }
      return true;
    }

    public virtual void UpdateFrom( IModelObject modelObject, UpdateMode updateMode )
    {
      // The argument must be an IModelItem, or the cast throws InvalidCastException.
      IModelItem other = (IModelItem)modelObject;
      foreach( IModelPropertyType propertyType in ComparedPropertyTypes( ( updateMode & UpdateMode.ExcludeDefiningIds ) != 0 ) )
      {
        object otherValue = other.GetProperty( propertyType.Id ).Value;
        IModelProperty property = GetProperty( propertyType.Id );
        IModelObject valueObject = property.Value as IModelObject;
        // Lists and non-item model objects are updated in place when a value exists, or copied
        // otherwise. Nested items are copied with this item as target parent. Plain values are
        // assigned.
        if( otherValue is IListMapModelItem || ( otherValue is IModelObject && !( otherValue is IModelItem ) ) )
        {
          if( valueObject != null )
          {
            valueObject.UpdateFrom( (IModelObject)otherValue, updateMode );
            // A value that is updated in place, such as a localizable string, is committed with
            // its property.
            ( (IModelPropertyInternal)property ).Modified |= !( valueObject is IModelItem ) && valueObject.ModifiedRecursive;
          }
          else
          {
            property.Value = ( (IModelObject)otherValue ).CreateCopy( CopyMode.Unspecified );
          }
        }
        else if( otherValue is IModelItem )
        {
          property.Value = ( (IModelItem)otherValue ).CreateCopy( CopyMode.Unspecified, this );
        }
        else
        {
          property.Value = otherValue;
        }
      }
    }

    private IEnumerable<IModelPropertyType> ComparedPropertyTypes( bool excludeDefiningIds )
    {
      // Every property type of the item type, without Id when defining ids are excluded. The
      // result is a copied list.
      return ItemType.PropertyTypes.Values.Where( t => !( excludeDefiningIds && t.Id == CafeModelConstants.IdId ) ).ToList();
    }

    /// <summary>
    /// Called before the item is committed: marks it for commit when it holds changes.
    /// </summary>
    public virtual void PreprocessCommit()
    {
      // Uses ModifiedRecursive, so a never-committed item is marked for commit even without edits.
      MarkedForCommit = ModifiedRecursive;
    }

    public virtual bool Unload()
    {
      // All property objects are dropped. The next read recreates them from their types through
      // GetProperty.
      properties.Clear();
      Loaded = false;
      return true;
    }

    public virtual bool ModifiedRecursive
    {
      // True for a never-committed item, and for any item with a modified property at any depth.
      get { return Modified || NeverCommitted || properties.Values.Any( p => p.ModifiedRecursive ); }
    }

    public void OnPropertyChanged( string propertyName )
    {
      // The handler is read once so that it cannot change between the check and the call. If the
      // model has a PropertyChangedInvoker, that invoker decides where and when the handler runs;
      // otherwise it runs at once.
      PropertyChangedEventHandler handler = PropertyChanged;
      if( handler != null )
      {
        IModel model = Model;
        if( model != null && model.PropertyChangedInvoker != null )
        {
          model.PropertyChangedInvoker( () => handler( this, new PropertyChangedEventArgs( propertyName ) ) );
        }
        else
        {
          handler( this, new PropertyChangedEventArgs( propertyName ) );
        }
      }
    }
  }
}
