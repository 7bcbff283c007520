/*
 * A property of a model item: its value, and whether it is loaded, modified, never committed or
 * marked for delete. A property that is not loaded yet loads its value through the serializer of
 * its item the first time the value is read or set.
 */
using System;

using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Cafe.Model
{
  public class ModelProperty : ModelObject, IModelPropertyInternal
  {
    private object valueInternal;

    public ModelProperty( IModelPropertyType propertyType, IModelItem parentObject, bool neverCommitted )
    {
      PropertyType = propertyType;
      ParentObject = parentObject;
      Id = propertyType.Id;
      NeverCommitted = neverCommitted;
      Loaded = neverCommitted;
      AllowPersist = true;
      valueInternal = propertyType.GetInitialValue( this );
    }

    public string Id { get; set; }
    public IModelPropertyType PropertyType { get; private set; }
    public IModelItem ParentObject { get; set; }
    public bool Loaded { get; set; }
    public bool NeverCommitted { get; set; }
    public bool MarkedForDelete { get; set; }
    public bool MarkedForCommit { get; set; }

    /// <summary>
    /// False for a value that another store keeps, so that the item's serializer does not write it.
    /// </summary>
    public bool AllowPersist { get; set; }

    /// <summary>
    /// The stored value; the name of an enum value, as a file gives it, becomes that value.
    /// </summary>
    public virtual object ValueInternal
    {
      get { return valueInternal; }
      set
      {
        ModelPropertyType modelPropertyType = PropertyType as ModelPropertyType;
        string text = value as string;
        valueInternal = !string.IsNullOrEmpty( text ) && modelPropertyType != null && modelPropertyType.EnumType != null
          ? Enum.Parse( modelPropertyType.EnumType, text )
          : value;
      }
    }

    public object Value
    {
      get
      {
        EnsureLoaded();
        return ValueInternal;
      }
      set
      {
        EnsureLoaded();
        if( !Equals( ValueInternal, value ) )
        {
          // An item that is taken away is deleted from its store at the next commit.
          MarkedForDelete |= value == null && ValueInternal is IModelItem && this is IModelItemPropertyInternal;
          ValueInternal = value;
          Modified = true;
          ModelItem parentItem = ParentObject as ModelItem;
          if( parentItem != null )
          {
            parentItem.OnPropertyChanged( PropertyType.Name );
          }
        }
      }
    }

    public bool HasInitialValue
    {
      get { return PropertyType.IsInitialValue( Value, this ); }
    }

    public override bool ModifiedRecursive
    {
      get
      {
        IModelObject valueObject = ValueInternal as IModelObject;
        return Modified || MarkedForCommit || ( valueObject != null && valueObject.ModifiedRecursive );
      }
    }

    /// <summary>
    /// The serializer that the item's serializer holds for this property, else the property type's.
    /// </summary>
    public IModelPropertySerializerInternal Serializer
    {
      get
      {
        IModelItem parentItem = ParentObject;
        IModelItemSerializer itemSerializer = parentItem != null && parentItem.ItemType != null ? parentItem.ItemType.ItemSerializer : null;
        IModelPropertySerializer serializer = itemSerializer != null ? itemSerializer.GetPropertySerializer( PropertyType.Id ) : null;
        return ( serializer ?? PropertyType.PropertySerializer ) as IModelPropertySerializerInternal;
      }
    }

    protected void EnsureLoaded()
    {
      if( !Loaded )
      {
        Loaded = true;
        IModelItemInternal parentItem = ParentObject as IModelItemInternal;
        IModelPropertySerializerInternal serializer = Serializer;
        // An item that is not loaded with its parent (a partner's data that is sent anew in every
        // sync run) starts empty instead of being read from the store.
        bool loadWithParent = PropertyType.LoadWithParent || !( PropertyType is IModelItemPropertyType );
        if( serializer != null && parentItem != null && parentItem.PersistenceObject != null && loadWithParent )
        {
          serializer.Load( this );
          // A value that the store does not hold reads the type's declared default.
          ValueInternal = ValueInternal ?? PropertyType.DefaultValue;
        }
        else if( serializer is IModelItemPropertySerializerInternal )
        {
          ( (IModelItemPropertySerializerInternal)serializer ).CreateDefault( this );
        }
      }
      else if( NeverCommitted && ValueInternal == null && PropertyType.CreateWithParent && PropertyType is IModelItemPropertyType )
      {
        // A new item gets the items and lists that are created with it.
        IModelItemPropertySerializerInternal serializer = Serializer as IModelItemPropertySerializerInternal;
        if( serializer != null )
        {
          serializer.CreateDefault( this );
        }
        else
        {
          ValueInternal = ( (IModelItemPropertyType)PropertyType ).ItemType.CreateInstance( true );
        }
      }
    }
  }

  public class ModelItemProperty : ModelProperty, IModelItemPropertyInternal
  {
    public ModelItemProperty( IModelPropertyType propertyType, IModelItem parentObject, bool neverCommitted )
      : base( propertyType, parentObject, neverCommitted )
    {
    }

    public override object ValueInternal
    {
      get { return base.ValueInternal; }
      set
      {
        base.ValueInternal = value;
        IModelItemInternal item = value as IModelItemInternal;
        if( item != null )
        {
          item.ParentObject = this;
        }
      }
    }

    public override bool ModifiedRecursive
    {
      get { return base.ModifiedRecursive || MarkedForDelete; }
    }

    /// <summary>
    /// Hangs a received item under this property: added to the list that the property holds, else
    /// set as its value.
    /// </summary>
    public void Connect( IModelItemInternal item )
    {
      IListMapModelItem list = Value as IListMapModelItem;
      if( list != null )
      {
        list.Add( item );
      }
      else
      {
        Value = item;
      }
    }
  }

  /// <summary>
  /// A property whose stored data type may differ from the one its type declares.
  /// </summary>
  public class ModelVariantValueProperty : ModelProperty
  {
    public ModelVariantValueProperty( IModelPropertyType propertyType, IModelItem parentObject, bool neverCommitted )
      : base( propertyType, parentObject, neverCommitted )
    {
      DataType = propertyType.DataType;
    }

    public FenteNor.Cafe.DataTypes.DataType DataType { get; set; }
  }
}
