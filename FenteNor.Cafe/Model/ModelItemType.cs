/*
 * Type of a model item: its native class, its property types by id, its serializer and
 * validator. CreateInstance makes an item of the native class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model
{
  /// <summary>
  /// Item types are model items themselves, so a type can have properties and its own item type.
  /// </summary>
  public class ModelItemType : ModelItem, IModelItemTypeInternal
  {
    private static ModelItemType modelItemType;
    private readonly IDictionary<string, IModelPropertyType> propertyTypes = new Dictionary<string, IModelPropertyType>();

    public ModelItemType( Type nativeType, Type nativeTypeInListMapModelItem )
      : base( null, null )
    {
      NativeType = nativeType;
      NativeTypeInListMapModelItem = nativeTypeInListMapModelItem;
      // Every type created here starts with a String Id property type, so its items store their id
      // in a property.
      AddPropertyType( CafeModelConstants.IdId, CafeModelConstants.NameId, DataType.String );
    }

    public ModelItemType( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
      // NativeType stays null here, and CreateInstance needs it set first.
      NativeTypeInListMapModelItem = typeof( IModelItem );
      AddPropertyType( CafeModelConstants.IdId, CafeModelConstants.NameId, DataType.String );
    }

    /// <summary>
    /// The type of item types.
    /// </summary>
    public static IModelItemType GetModelItemType()
    {
      // Created on the first call and reused for every later one.
      return modelItemType ?? ( modelItemType = new ModelItemType( typeof( ModelItemType ), typeof( IModelItemType ) ) );
    }

    public Type NativeType { get; set; }
    public Type NativeTypeInListMapModelItem { get; set; }
    public IModelItemSerializer ItemSerializer { get; set; }
    public IModelItemValidator Validator { get; set; }
    private IModel model;

    /// <summary>
    /// The model that the items of this type belong to; set on the property types too.
    /// </summary>
    public virtual IModel Model
    {
      get { return model; }
      set
      {
        // Property types added after this setter has run do not receive the model, because
        // AddPropertyType does not pass it on.
        if( model != value )
        {
          model = value;
          foreach( IModelPropertyTypeInternal propertyType in propertyTypes.Values.OfType<IModelPropertyTypeInternal>() )
          {
            propertyType.Model = value;
          }
        }
      }
    }

    public IDictionary<string, IModelPropertyType> PropertyTypes
    {
      get { return propertyTypes; }
    }

    public IModelPropertyType GetPropertyType( string id )
    {
      IModelPropertyType propertyType;
      // A null or unknown id returns null instead of throwing.
      return id != null && propertyTypes.TryGetValue( id, out propertyType ) ? propertyType : null;
    }

    public virtual IModelItem CreateInstance( bool neverCommitted )
    {
      // The native class needs a constructor taking (IModelProperty, IModelItemType); it may be
      // public or not. It is called with no parent and this type. The new item is marked loaded.
      IModelItemInternal item = (IModelItemInternal)Activator.CreateInstance( NativeType,
        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { null, this }, null );
      item.NeverCommitted = neverCommitted;
      item.Loaded = true;
      return item;
    }

    public ModelPropertyType AddPropertyType( string id, string name, DataType dataType, bool isSynchronizable = true,
      object defaultValue = null, object initialValue = null, Accessibility accessibility = Accessibility.AllowFullAccess,
      bool isTechnical = false, bool loadWithParent = true, IModelPropertyValidator validator = null )
    {
      // A property type with the same id replaces the earlier one in PropertyTypes.
      ModelPropertyType propertyType = new ModelPropertyType( id, name, dataType );
      propertyType.IsSynchronizable = isSynchronizable;
      // Falls back to the data type's default, for example 0 for Integer. Initial values are set
      // only when they are not null.
      propertyType.DefaultValue = defaultValue ?? DefaultValueOf( dataType );
      if( initialValue != null )
      {
        propertyType.SetInitialValue( initialValue );
      }
      propertyType.Accessibility = accessibility;
      propertyType.IsTechnical = isTechnical;
      propertyType.LoadWithParent = loadWithParent;
      propertyType.Validator = validator;
      propertyTypes[id] = propertyType;
      return propertyType;
    }

    public ModelPropertyType AddEnumValuePropertyType( string id, string name, Type enumType, object defaultValue, bool isSynchronizable )
    {
      // Without a default, the default is the enum value 0, whether or not the enum names it.
      ModelPropertyType propertyType = AddPropertyType( id, name, DataType.Enum, isSynchronizable, defaultValue ?? Enum.ToObject( enumType, 0 ) );
      propertyType.EnumType = enumType;
      return propertyType;
    }

    public ModelPropertyType AddVersionNumberPropertyType( string id, string name, bool isSynchronizable )
    {
      return AddPropertyType( id, name, DataType.VersionNumber, isSynchronizable );
    }

    public ModelItemPropertyType AddModelItemPropertyType( string id, string name, IModelItemType itemType, bool loadWithParent, bool createWithParent )
    {
      ModelItemPropertyType propertyType = new ModelItemPropertyType( id, DataType.ModelItem, PersistenceMode.Persistent, null, itemType );
      propertyType.Name = name;
      propertyType.IsSynchronizable = true;
      propertyType.LoadWithParent = loadWithParent;
      propertyType.CreateWithParent = createWithParent;
      propertyTypes[id] = propertyType;
      return propertyType;
    }

    /// <summary>
    /// Adds a property that holds a list of items of itemType; the list always exists.
    /// </summary>
    public ModelItemPropertyType AddListMapModelItemPropertyType( string id, string name, IModelItemType itemType,
      PersistenceMode listPersistenceMode, PersistenceMode itemPersistenceMode, bool isTechnical, IModelItemValidator validator = null )
    {
      // The property's item type is a new ListMapModelItemType around itemType. The validator is
      // set on that list type, not on itemType.
      ModelItemPropertyType propertyType = new ModelItemPropertyType( id, DataType.ModelItemListMap, listPersistenceMode, null,
        new ListMapModelItemType( itemType ) );
      propertyType.Name = name;
      // A list travels with its item when the item is synchronized.
      propertyType.IsSynchronizable = true;
      propertyType.IsTechnical = isTechnical;
      // CreateWithParent is set so that every item owning this property also has the list.
      propertyType.CreateWithParent = true;
      propertyType.ItemType.Validator = validator;
      propertyTypes[id] = propertyType;
      return propertyType;
    }

    private static object DefaultValueOf( DataType dataType )
    {
      // Boolean gives false, Integer and Duration give boxed int 0, Decimal gives 0m, date types
      // give DateTime.MinValue and Time gives TimeSpan.Zero. String and all other data types give
      // null.
      switch( dataType )
      {
        case DataType.Boolean: return false;
        case DataType.Integer:
        case DataType.Duration: return 0;
        case DataType.Decimal: return 0m;
        case DataType.Date:
        case DataType.DateTime:
        case DataType.DateTimeUtc: return DateTime.MinValue;
        case DataType.Time: return TimeSpan.Zero;
        default: return null;
      }
    }
  }
}
