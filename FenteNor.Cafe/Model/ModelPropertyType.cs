/*
 * Describes one property of an item type: id, name, data type, default value and how it is
 * stored, validated and accessed. CreateInstance makes the property of an item.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model
{
  public class ModelPropertyType : ModelObject, IModelPropertyTypeInternal
  {
    /// <summary>
    /// Holds the value set by SetInitialValue. Null means none was set, and GetInitialValue then
    /// falls back to a per-type value.
    /// </summary>
    private object initialValue;

    public ModelPropertyType( string id, string name, DataType dataType, Type propertyClass = null )
    {
      Id = id;
      Name = name;
      DataType = dataType;
      // CreateInstance builds this class through Activator with (this, parent item,
      // neverCommitted), so any class given here needs a constructor that takes those three
      // arguments.
      PropertyClass = propertyClass ?? typeof( ModelProperty );
      // Defaults to true. ModelItemSerializer.Load forces only properties with this flag to load
      // together with their item.
      LoadWithParent = true;
      Accessibility = Accessibility.AllowFullAccess;
    }

    public string Id { get; set; }
    public string Name { get; set; }
    public DataType DataType { get; set; }
    public object DefaultValue { get; set; }
    public PersistenceMode PersistenceMode { get; set; }
    public bool IsTechnical { get; set; }
    public bool IsSynchronizable { get; set; }
    public bool LoadWithParent { get; set; }
    public bool CreateWithParent { get; set; }
    public IModelPropertySerializer PropertySerializer { get; set; }
    public IModelPropertyValidator Validator { get; set; }
    public Accessibility Accessibility { get; set; }
    public virtual IModel Model { get; set; }

    /// <summary>
    /// The enum type of an Enum property.
    /// </summary>
    public Type EnumType { get; set; }

    public Type PropertyClass { get; set; }

    public IModelPropertyType PropertyType
    {
      get { return this; }
    }

    /// <summary>
    /// A type's Value is its DefaultValue, so a type can be read like a property whose value is its
    /// default.
    /// </summary>
    public object Value
    {
      get { return DefaultValue; }
      set { DefaultValue = value; }
    }

    public bool HasInitialValue
    {
      // Only an explicitly set initial value counts here; the fallbacks that GetInitialValue
      // builds for version numbers and localizable strings do not.
      get { return initialValue != null; }
    }

    public bool IsInitialValue( object value, IModelProperty property )
    {
      return Equals( value, GetInitialValue( property ) );
    }

    public object GetInitialValue( IModelProperty property )
    {
      // Order of precedence: the explicit initial value, then a new empty object for version
      // numbers or localizable strings, then DefaultValue.
      if( initialValue != null )
      {
        return initialValue;
      }
      // A new object is built on each call, so every property gets its own mutable value rather
      // than sharing one instance.
      if( DataType == DataType.VersionNumber )
      {
        return new ModelVersionNumber();
      }
      if( DataType == DataType.LocalizableString )
      {
        return new ModelLocalizableString();
      }
      // For all other data types, every property starts with the same DefaultValue reference.
      return DefaultValue;
    }

    /// <summary>
    /// Passing null clears the initial value again, so HasInitialValue turns false.
    /// </summary>
    public void SetInitialValue( object initialValue )
    {
      this.initialValue = initialValue;
    }

    public virtual IModelProperty CreateInstance( IModelItem parentModelItem, bool neverCommitted )
    {
      // Throws if PropertyClass has no public constructor that matches these three arguments.
      return (IModelProperty)Activator.CreateInstance( PropertyClass, this, parentModelItem, neverCommitted );
    }
  }

  public class ModelItemPropertyType : ModelPropertyType, IModelItemPropertyType
  {
    /// <summary>
    /// Item property types carry no name, and their properties default to ModelItemProperty.
    /// </summary>
    public ModelItemPropertyType( string id, DataType dataType, PersistenceMode persistenceMode, Type propertyClass, IModelItemType itemType )
      : base( id, null, dataType, propertyClass ?? typeof( ModelItemProperty ) )
    {
      PersistenceMode = persistenceMode;
      ItemType = itemType;
    }

    public IModelItemType ItemType { get; set; }

    /// <summary>
    /// The model is handed on to the item type, and from it to the types below.
    /// </summary>
    public override IModel Model
    {
      get { return base.Model; }
      set
      {
        base.Model = value;
        IModelItemTypeInternal itemType = ItemType as IModelItemTypeInternal;
        // An item type that does not implement the internal interface keeps its own model.
        if( itemType != null )
        {
          itemType.Model = value;
        }
      }
    }
  }
}
