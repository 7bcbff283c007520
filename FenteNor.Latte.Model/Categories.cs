/*
 * The category dictionary and its categories: work types, projects, collaboration types, persons,
 * leave types and hourly rates (with their exceptions), and the weekday descriptors. Items refer
 * to categories by id; the category object is looked up in the model's dictionary.
 */
using System;
using System.Globalization;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  /// <summary>
  /// Holds a model's categories in list maps, one per kind, and builds new ones. General categories
  /// get an upper-case GUID id plus creation and modification dates, while weekday descriptors use
  /// their day name as id. Other items store only a category id, and LatteItemHelper.GetCategory
  /// turns it back into the object by asking the model's dictionary for the list of that kind
  /// through GetCategories. ModelCategory and CategoryType give every category its shared values,
  /// and each concrete category pairs with a Type class that registers its extra property types by
  /// id. LatteItemHelper also creates, removes and unloads items held one per property, and packs
  /// four-bit flag states into integers.
  /// </summary>
  public class CategoryDictionary : ModelItem, ICategoryDictionary
  {
    public CategoryDictionary( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    /// <summary>
    /// Each list is read from the property registered for it by CategoryDictionaryType; a missing
    /// or differently typed value gives null through the as cast.
    /// </summary>
    public IListMapModelItem<IWorkType> WorkTypes { get { return GetPropertyValue( CategoryDictionaryConstants.IdWorkTypes ) as IListMapModelItem<IWorkType>; } }
    public IListMapModelItem<IProject> Projects { get { return GetPropertyValue( CategoryDictionaryConstants.IdProjects ) as IListMapModelItem<IProject>; } }
    public IListMapModelItem<ICollaborationType> CollaborationTypes { get { return GetPropertyValue( CategoryDictionaryConstants.IdCollaborationTypes ) as IListMapModelItem<ICollaborationType>; } }
    public IListMapModelItem<IPerson> Persons { get { return GetPropertyValue( CategoryDictionaryConstants.IdPersons ) as IListMapModelItem<IPerson>; } }
    public IListMapModelItem<ILeaveType> LeaveTypes { get { return GetPropertyValue( CategoryDictionaryConstants.IdLeaveTypes ) as IListMapModelItem<ILeaveType>; } }
    public IListMapModelItem<IHourlyRate> HourlyRates { get { return GetPropertyValue( CategoryDictionaryConstants.IdHourlyRates ) as IListMapModelItem<IHourlyRate>; } }
    public IListMapModelItem<IWeekdayDescriptor> WeekdayDescriptors { get { return GetPropertyValue( CategoryDictionaryConstants.IdWeekdayDescriptors ) as IListMapModelItem<IWeekdayDescriptor>; } }

    /// <summary>
    /// The customizable categories list is registered under this id and read by it.
    /// </summary>
    public const string CustomizableCategoriesPropertyId = "B2E4C6A8-0D1F-4E3A-9C5B-7A8D6F4E2C10";

    public IListMapModelItem<ICustomizableCategory> CustomizableCategories { get { return GetPropertyValue( CustomizableCategoriesPropertyId ) as IListMapModelItem<ICustomizableCategory>; } }

    /// <summary>
    /// Unlike CreateCategory, this sets no id and no dates; the caller gives them.
    /// </summary>
    public ICustomizableCategory CreateCustomizableCategory() { return CreateItem( CustomizableCategoriesPropertyId ) as ICustomizableCategory; }

    public IWorkType CreateWorkType() { return CreateCategory( CategoryDictionaryConstants.IdWorkTypes ) as IWorkType; }
    public IProject CreateProject() { return CreateCategory( CategoryDictionaryConstants.IdProjects ) as IProject; }
    public ICollaborationType CreateCollaborationType() { return CreateCategory( CategoryDictionaryConstants.IdCollaborationTypes ) as ICollaborationType; }
    public IPerson CreatePerson() { return CreateCategory( CategoryDictionaryConstants.IdPersons ) as IPerson; }
    public ILeaveType CreateLeaveType() { return CreateCategory( CategoryDictionaryConstants.IdLeaveTypes ) as ILeaveType; }
    public IHourlyRate CreateHourlyRate() { return CreateCategory( CategoryDictionaryConstants.IdHourlyRates ) as IHourlyRate; }

    public IWeekdayDescriptor CreateWeekdayDescriptor( TipDayOfWeek dayOfWeek )
    {
      IWeekdayDescriptor weekdayDescriptor = CreateItem( CategoryDictionaryConstants.IdWeekdayDescriptors ) as IWeekdayDescriptor;
      // The id is the enum name, so TipDayOfWeek.Monday gives "Monday", the same text that
      // WeekdayDescriptor.Id returns once the day is stored below.
      weekdayDescriptor.Id = dayOfWeek.ToString();
      ( (ModelItem)weekdayDescriptor ).SetPropertyValue( WeekdayDescriptor.dayOfWeekPropertyType.Id, dayOfWeek, false );
      return weekdayDescriptor;
    }

    /// <summary>
    /// A new category with a new id and the current time as creation and modification date.
    /// </summary>
    private ICategory CreateCategory( string propertyId )
    {
      ICategory category = CreateItem( propertyId ) as ICategory;
      // Format "D" gives 36 characters with hyphens and no braces, so a category made here never
      // counts as IsSystemCategory.
      category.Id = Guid.NewGuid().ToString( "D" ).ToUpperInvariant();
      // The creation time is local and the modification time is UTC, as the two property names
      // say.
      category.CreationDate = DateTime.Now;
      category.ModificationDateUtc = DateTime.UtcNow;
      return category;
    }

    public IListMapModelItem GetCategories( LatteItemKind itemKind )
    {
      // Six kinds are mapped; Unspecified, WeekdayDescriptor, HourlyRateException and any other
      // kind give null, so GetCategory finds nothing for them.
      switch( itemKind )
      {
        case LatteItemKind.WorkType: return WorkTypes as IListMapModelItem;
        case LatteItemKind.Project: return Projects as IListMapModelItem;
        case LatteItemKind.CollaborationType: return CollaborationTypes as IListMapModelItem;
        case LatteItemKind.Person: return Persons as IListMapModelItem;
        case LatteItemKind.LeaveType: return LeaveTypes as IListMapModelItem;
        case LatteItemKind.HourlyRate: return HourlyRates as IListMapModelItem;
        default: return null;
      }
    }

    public IModelVersionNumber VersionNumber
    {
      get { return GetPropertyValue( CategoryDictionaryConstants.IdVersionNumber ) as IModelVersionNumber; }
      set { SetPropertyValue( CategoryDictionaryConstants.IdVersionNumber, value, false ); }
    }

    public TipProductCode ProductCode
    {
      // Stored as an integer and cast through int to the enum, so a number with no enum member
      // still comes back as that number.
      get { return (TipProductCode)(int)GetPropertyValue( CategoryDictionaryConstants.IdProductCodeNumber ); }
      set { SetPropertyValue( CategoryDictionaryConstants.IdProductCodeNumber, (int)value, false ); }
    }
  }

  public class CategoryDictionaryType : ModelItemType
  {
    public CategoryDictionaryType()
      : base( typeof( CategoryDictionary ), typeof( ICategoryDictionary ) )
    {
      // Eight list maps are registered here, all with the same persistence settings.
      AddListMapModelItemPropertyType( CategoryDictionaryConstants.IdWorkTypes, CategoryDictionaryConstants.NameWorkTypes, new WorkTypeType(), PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddListMapModelItemPropertyType( CategoryDictionaryConstants.IdProjects, CategoryDictionaryConstants.NameProjects, new ProjectType(), PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddListMapModelItemPropertyType( CategoryDictionaryConstants.IdCollaborationTypes, CategoryDictionaryConstants.NameCollaborationTypes, new CollaborationTypeType(), PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddListMapModelItemPropertyType( CategoryDictionaryConstants.IdPersons, CategoryDictionaryConstants.NamePersons, new PersonType(), PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddListMapModelItemPropertyType( CategoryDictionaryConstants.IdLeaveTypes, CategoryDictionaryConstants.NameLeaveTypes, new LeaveTypeType(), PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddListMapModelItemPropertyType( CategoryDictionaryConstants.IdHourlyRates, CategoryDictionaryConstants.NameHourlyRates, new HourlyRateType(), PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddListMapModelItemPropertyType( CategoryDictionaryConstants.IdWeekdayDescriptors, CategoryDictionaryConstants.NameWeekdayDescriptors, new WeekdayDescriptorType(), PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddListMapModelItemPropertyType( CategoryDictionary.CustomizableCategoriesPropertyId, "CustomizableCategories", new CustomizableCategoryType(), PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddVersionNumberPropertyType( CategoryDictionaryConstants.IdVersionNumber, CategoryDictionaryConstants.NameVersionNumber, false );
      AddPropertyType( CategoryDictionaryConstants.IdProductCodeNumber, CategoryDictionaryConstants.NameProductCodeNumber, DataType.Integer, false, (int)TipProductCode.FenteNorSyncForWindows );
    }
  }

  /// <summary>
  /// Base of the categories: names, comment, visibility, parent, use count and dates.
  /// </summary>
  public abstract class ModelCategory : ModelItem, ICategory
  {
    public const string VisiblePropertyId = CategoryConstants.IdIsVisible;
    public const string UseCountPropertyId = CategoryConstants.IdUseCount;

    protected ModelCategory( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public IModelLocalizableString Names { get { return GetPropertyValue( CategoryConstants.IdNames ) as IModelLocalizableString; } }

    /// <summary>
    /// The name in the model's language, one of the localized Names.
    /// </summary>
    public string Name
    {
      // Reads only the entry for the current language; names in other languages stay in Names.
      get { return Names.GetString( LanguageCode ); }
      set
      {
        // SetString changes the localizable string object in place rather than going through
        // SetPropertyValue, so the property is marked modified by hand on the next line.
        Names.SetString( LanguageCode, value );
        ( (IModelPropertyInternal)GetProperty( CategoryConstants.IdNames ) ).Modified = true;
      }
    }

    private string LanguageCode
    {
      get
      {
        ILatteModel latteModel = Model as ILatteModel;
        // Falls back to "EN" when the item is not in a Latte model or there is no localization
        // provider.
        return latteModel != null && latteModel.LocalizationProvider != null ? latteModel.LocalizationProvider.LanguageCode : "EN";
      }
    }

    public string Comment
    {
      get { return GetPropertyValue( CategoryConstants.IdComment ) as string; }
      set { SetPropertyValue( CategoryConstants.IdComment, value ); }
    }

    public bool IsVisible
    {
      get { return (bool)GetPropertyValue( CategoryConstants.IdIsVisible ); }
      set { SetPropertyValue( CategoryConstants.IdIsVisible, value ); }
    }

    public string ParentCategoryId
    {
      get { return GetPropertyValue( CategoryConstants.IdParentCategoryId ) as string; }
      set { SetPropertyValue( CategoryConstants.IdParentCategoryId, value ); }
    }

    public int UseCount
    {
      get { return (int)GetPropertyValue( CategoryConstants.IdUseCount ); }
      set { SetPropertyValue( CategoryConstants.IdUseCount, value ); }
    }

    public DateTime CreationDate
    {
      get { return (DateTime)GetPropertyValue( CategoryConstants.IdCreationDate ); }
      set { SetPropertyValue( CategoryConstants.IdCreationDate, value ); }
    }

    public DateTime ModificationDateUtc
    {
      get { return (DateTime)GetPropertyValue( CategoryConstants.IdModificationDateUtc ); }
      set { SetPropertyValue( CategoryConstants.IdModificationDateUtc, value ); }
    }

    public abstract LatteItemKind ItemKind { get; }

    public bool IsSystemCategory
    {
      // A system category is one whose id starts with "{", such as a braced GUID; null ids and ids
      // made by CreateCategory give false.
      get { return Id != null && Id.StartsWith( "{", StringComparison.Ordinal ); }
    }

    /// <summary>
    /// These are plain auto properties, not model properties, so they are not among the item's
    /// stored values.
    /// </summary>
    public bool IsSelected { get; set; }
    public bool IsLastItem { get; set; }

    /// <summary>
    /// The category of the given kind and id in the model's dictionary.
    /// </summary>
    protected T GetCategory<T>( LatteItemKind itemKind, string id ) where T : class
    {
      return LatteItemHelper.GetCategory<T>( this, itemKind, id );
    }
  }

  /// <summary>
  /// A category whose visibility and use count each user keeps for himself; the user's dictionary
  /// holds them for the categories of a shared dictionary.
  /// </summary>
  public class CustomizableCategory : ModelCategory, ICustomizableCategory
  {
    public CustomizableCategory( IModelProperty parentProperty, IModelItemType itemType ) : base( parentProperty, itemType ) { }

    /// <summary>
    /// Unspecified is not mapped by CategoryDictionary.GetCategories, so these categories cannot be
    /// found by kind.
    /// </summary>
    public override LatteItemKind ItemKind { get { return LatteItemKind.Unspecified; } }
  }

  public class CustomizableCategoryType : CategoryType
  {
    public CustomizableCategoryType()
      : base( typeof( CustomizableCategory ), typeof( ICustomizableCategory ) )
    {
    }
  }

  public abstract class CategoryType : ModelItemType
  {
    /// <summary>
    /// Each category type gets these seven shared property types before its own constructor adds
    /// more.
    /// </summary>
    protected CategoryType( Type nativeType, Type nativeTypeInListMapModelItem )
      : base( nativeType, nativeTypeInListMapModelItem )
    {
      AddPropertyType( CategoryConstants.IdNames, CategoryConstants.NameNames, DataType.LocalizableString );
      AddPropertyType( CategoryConstants.IdComment, CategoryConstants.NameComment, DataType.String );
      AddPropertyType( CategoryConstants.IdIsVisible, CategoryConstants.NameIsVisible, DataType.Boolean, true, true );
      AddPropertyType( CategoryConstants.IdParentCategoryId, CategoryConstants.NameParentCategoryId, DataType.String );
      AddPropertyType( CategoryConstants.IdUseCount, CategoryConstants.NameUseCount, DataType.Integer );
      AddPropertyType( CategoryConstants.IdCreationDate, CategoryConstants.NameCreationDate, DataType.DateTime );
      AddPropertyType( CategoryConstants.IdModificationDateUtc, CategoryConstants.NameModificationDateUtc, DataType.DateTime );
    }
  }

  /// <summary>
  /// Lookups that the items share: the model's categories by kind and id.
  /// </summary>
  public static class LatteItemHelper
  {
    public static T GetCategory<T>( IModelItem item, LatteItemKind itemKind, string id ) where T : class
    {
      // The item must be a ModelItem, and its model decides which dictionary is searched.
      ILatteModel latteModel = ( (ModelItem)item ).Model as ILatteModel;
      // No model, no dictionary or an empty id each give null before any lookup.
      if( latteModel == null || string.IsNullOrEmpty( id ) || latteModel.CategoryDictionary == null )
      {
        return null;
      }
      IListMapModelItem categories = latteModel.CategoryDictionary.GetCategories( itemKind );
      // A kind without a list, an id not in the list or an item of another type each give null.
      return categories != null ? categories[id] as T : null;
    }

    /// <summary>
    /// The property of item with the given id, made from the property type typeId when the item
    /// has none yet, as items that are stored one per file are held.
    /// </summary>
    public static IModelPropertyInternal CreateOrGetItemProperty( ModelItem item, string typeId, string id )
    {
      IModelPropertyInternal property;
      // An existing property under this id is returned as is, whether or not it is marked for
      // delete.
      if( !item.Properties.TryGetValue( id, out property ) )
      {
        // The new property is made from the property type typeId, with the item's NeverCommitted
        // state, and takes the caller's id; each year of CalendarDays gets a property such as
        // "2024" made from the one year property type.
        property = item.ItemType.GetPropertyType( typeId ).CreateInstance( item, item.NeverCommitted ) as IModelPropertyInternal;
        property.Id = id;
        // Stored in the item's properties, so the next call returns this same property.
        item.Properties[id] = property;
      }
      return property;
    }

    /// <summary>
    /// A new item set as the value of an item property.
    /// </summary>
    public static IModelItem CreateItemOfProperty( IModelPropertyInternal property )
    {
      // The item is made from the item type of the property's type.
      IModelItem item = ( (IModelItemPropertyType)property.PropertyType ).ItemType.CreateInstance( true );
      // Clearing the mark undoes an earlier RemoveItemOfProperty, so the property counts as live
      // again.
      property.MarkedForDelete = false;
      property.Value = item;
      return item;
    }

    /// <summary>
    /// Takes an item away from its property, so that the next commit deletes it from its store.
    /// </summary>
    public static void RemoveItemOfProperty( IModelItem item )
    {
      IModelItemInternal itemInternal = item as IModelItemInternal;
      // Items that are not internal or have no parent property are left as they are.
      if( itemInternal != null && itemInternal.ParentObject != null )
      {
        // The property stays in its owner with no value, which lookups such as
        // CreateOrGetCalendarYear read as absent.
        itemInternal.ParentObject.Value = null;
        itemInternal.ParentObject.MarkedForDelete = true;
      }
    }

    /// <summary>
    /// Forgets an unchanged item so that it is read again when next asked for.
    /// </summary>
    public static bool UnloadItemOfProperty( ModelItem owner, IModelItem item )
    {
      IModelItemInternal itemInternal = item as IModelItemInternal;
      // An item with changes anywhere below it is kept, so no edit is dropped, and the result is
      // false.
      if( itemInternal == null || itemInternal.ParentObject == null || item.ModifiedRecursive )
      {
        return false;
      }
      // Removing the property makes the next CreateOrGetItemProperty build a fresh one; the result
      // is false when the owner has no property with that id.
      return owner.Properties.Remove( itemInternal.ParentObject.Id );
    }

    /// <summary>
    /// A flag state kept in four bits of an item's flags.
    /// </summary>
    public static LatteFlagState GetFlag( ModelItem item, string flagsPropertyId, int shift )
    {
      // The shift picks the nibble: with flags 0x3A, shift 0 gives 0xA and shift 4 gives 0x3.
      return (LatteFlagState)( ( (int)item.GetPropertyValue( flagsPropertyId ) >> shift ) & 0xF );
    }

    public static void SetFlag( ModelItem item, string flagsPropertyId, int shift, LatteFlagState value )
    {
      int flags = (int)item.GetPropertyValue( flagsPropertyId );
      // Clears the nibble and then ORs in the value: flags 0x3A, shift 4 and value 5 give 0x0A,
      // then 0x5A. A value above 15 reaches into the next bits.
      item.SetPropertyValue( flagsPropertyId, ( flags & ~( 0xF << shift ) ) | ( (int)value << shift ), false );
    }

    /// <summary>
    /// A property type that holds a list of items of itemType.
    /// </summary>
    public static ModelItemPropertyType ListPropertyType( string id, string name, IModelItemType itemType )
    {
      // The list map item type wraps itemType, and the property is persistent.
      ModelItemPropertyType propertyType = new ModelItemPropertyType( id, DataType.ModelItemListMap, PersistenceMode.Persistent, null, new ListMapModelItemType( itemType ) );
      propertyType.Name = name;
      // CreateWithParent is set on every list property type made here.
      propertyType.CreateWithParent = true;
      return propertyType;
    }

    public static string GetName( ICategory category )
    {
      // A missing category gives an empty string, not null.
      return category != null ? category.Name : string.Empty;
    }
  }

  public class WorkType : CustomizableCategory, IWorkType
  {
    public WorkType( IModelProperty parentProperty, IModelItemType itemType ) : base( parentProperty, itemType ) { }

    public override LatteItemKind ItemKind { get { return LatteItemKind.WorkType; } }

    public bool IsChargeable
    {
      get { return (bool)GetPropertyValue( WorkTypeConstants.IdIsChargeable ); }
      set { SetPropertyValue( WorkTypeConstants.IdIsChargeable, value ); }
    }

    public string NormalImageId
    {
      get { return GetPropertyValue( WorkTypeConstants.IdNormalImageId ) as string; }
      set { SetPropertyValue( WorkTypeConstants.IdNormalImageId, value ); }
    }

    public string FocusImageId
    {
      get { return GetPropertyValue( WorkTypeConstants.IdFocusImageId ) as string; }
      set { SetPropertyValue( WorkTypeConstants.IdFocusImageId, value ); }
    }

    public WorkTypeImageSourceType ImageSourceType
    {
      get { return (WorkTypeImageSourceType)GetPropertyValue( WorkTypeConstants.IdImageSourceType ); }
      set { SetPropertyValue( WorkTypeConstants.IdImageSourceType, value ); }
    }

    public bool IsSoloEffortHint
    {
      get { return (bool)GetPropertyValue( WorkTypeConstants.IdIsSoloEffortHint ); }
      set { SetPropertyValue( WorkTypeConstants.IdIsSoloEffortHint, value ); }
    }

    public bool IsForReportsOnly
    {
      // Always false for a work type.
      get { return false; }
    }
  }

  public class WorkTypeType : CategoryType
  {
    public WorkTypeType()
      : base( typeof( WorkType ), typeof( IWorkType ) )
    {
      AddPropertyType( WorkTypeConstants.IdIsChargeable, WorkTypeConstants.NameIsChargeable, DataType.Boolean, true, true );
      AddPropertyType( WorkTypeConstants.IdNormalImageId, WorkTypeConstants.NameNormalImageId, DataType.String );
      AddPropertyType( WorkTypeConstants.IdFocusImageId, WorkTypeConstants.NameFocusImageId, DataType.String );
      AddEnumValuePropertyType( WorkTypeConstants.IdImageSourceType, WorkTypeConstants.NameImageSourceType, typeof( WorkTypeImageSourceType ), null, true );
      AddPropertyType( WorkTypeConstants.IdIsSoloEffortHint, WorkTypeConstants.NameIsSoloEffortHint, DataType.Boolean );
    }
  }

  public class Project : CustomizableCategory, IProject
  {
    public Project( IModelProperty parentProperty, IModelItemType itemType ) : base( parentProperty, itemType ) { }

    public override LatteItemKind ItemKind { get { return LatteItemKind.Project; } }

    public string CostCenter
    {
      get { return GetPropertyValue( ProjectConstants.IdCostCenter ) as string; }
      set { SetPropertyValue( ProjectConstants.IdCostCenter, value ); }
    }

    public string HourlyRateId
    {
      get { return GetPropertyValue( ProjectConstants.IdHourlyRateId ) as string; }
      set { SetPropertyValue( ProjectConstants.IdHourlyRateId, value ); }
    }

    public IHourlyRate HourlyRate
    {
      // Resolves the stored id among the hourly rates; null when it is unset or not found.
      get { return GetCategory<IHourlyRate>( LatteItemKind.HourlyRate, HourlyRateId ); }
      // Only the id is stored, and null clears it.
      set { HourlyRateId = value != null ? value.Id : null; }
    }

    public string HourlyRateDisplayText
    {
      // Empty when the project has no hourly rate that can be found.
      get { return LatteItemHelper.GetName( HourlyRate ); }
    }

    public IProject ParentProject
    {
      // The parent is looked up among projects by the shared ParentCategoryId.
      get { return GetCategory<IProject>( LatteItemKind.Project, ParentCategoryId ); }
      set { ParentCategoryId = value != null ? value.Id : null; }
    }
  }

  public class ProjectType : CategoryType
  {
    public ProjectType()
      : base( typeof( Project ), typeof( IProject ) )
    {
      AddPropertyType( ProjectConstants.IdCostCenter, ProjectConstants.NameCostCenter, DataType.String );
      AddPropertyType( ProjectConstants.IdHourlyRateId, ProjectConstants.NameHourlyRateId, DataType.String );
    }
  }

  public class CollaborationType : CustomizableCategory, ICollaborationType
  {
    public CollaborationType( IModelProperty parentProperty, IModelItemType itemType ) : base( parentProperty, itemType ) { }

    public override LatteItemKind ItemKind { get { return LatteItemKind.CollaborationType; } }

    public bool IsSoloEffort
    {
      get { return (bool)GetPropertyValue( CollaborationTypeConstants.IdIsSoloEffort ); }
      set { SetPropertyValue( CollaborationTypeConstants.IdIsSoloEffort, value ); }
    }

    public bool IsInterrupting
    {
      get { return (bool)GetPropertyValue( CollaborationTypeConstants.IdIsInterrupting ); }
      set { SetPropertyValue( CollaborationTypeConstants.IdIsInterrupting, value ); }
    }
  }

  public class CollaborationTypeType : CategoryType
  {
    public CollaborationTypeType()
      : base( typeof( CollaborationType ), typeof( ICollaborationType ) )
    {
      AddPropertyType( CollaborationTypeConstants.IdIsSoloEffort, CollaborationTypeConstants.NameIsSoloEffort, DataType.Boolean );
      AddPropertyType( CollaborationTypeConstants.IdIsInterrupting, CollaborationTypeConstants.NameIsInterrupting, DataType.Boolean );
    }
  }

  public class Person : CustomizableCategory, IPerson
  {
    public Person( IModelProperty parentProperty, IModelItemType itemType ) : base( parentProperty, itemType ) { }

    public override LatteItemKind ItemKind { get { return LatteItemKind.Person; } }

    public string FirstName
    {
      get { return GetPropertyValue( PersonConstants.IdFirstName ) as string; }
      set { SetPropertyValue( PersonConstants.IdFirstName, value ); }
    }

    public string LastName
    {
      get { return GetPropertyValue( PersonConstants.IdLastName ) as string; }
      set { SetPropertyValue( PersonConstants.IdLastName, value ); }
    }
  }

  public class PersonType : CategoryType
  {
    public PersonType()
      : base( typeof( Person ), typeof( IPerson ) )
    {
      AddPropertyType( PersonConstants.IdFirstName, PersonConstants.NameFirstName, DataType.String );
      AddPropertyType( PersonConstants.IdLastName, PersonConstants.NameLastName, DataType.String );
    }
  }

  public class LeaveType : CustomizableCategory, ILeaveType
  {
    public LeaveType( IModelProperty parentProperty, IModelItemType itemType ) : base( parentProperty, itemType ) { }

    public override LatteItemKind ItemKind { get { return LatteItemKind.LeaveType; } }

    public bool IsPaid
    {
      get { return (bool)GetPropertyValue( LeaveTypeConstants.IdIsPaid ); }
      set { SetPropertyValue( LeaveTypeConstants.IdIsPaid, value ); }
    }
  }

  public class LeaveTypeType : CategoryType
  {
    public LeaveTypeType()
      : base( typeof( LeaveType ), typeof( ILeaveType ) )
    {
      AddPropertyType( LeaveTypeConstants.IdIsPaid, LeaveTypeConstants.NameIsPaid, DataType.Boolean );
    }
  }

  public class HourlyRate : CustomizableCategory, IHourlyRate
  {
    public HourlyRate( IModelProperty parentProperty, IModelItemType itemType ) : base( parentProperty, itemType ) { }

    public override LatteItemKind ItemKind { get { return LatteItemKind.HourlyRate; } }

    public decimal Rate
    {
      get { return (decimal)GetPropertyValue( HourlyRateConstants.IdRate ); }
      set { SetPropertyValue( HourlyRateConstants.IdRate, value ); }
    }

    public string RateDisplayText
    {
      // Two decimals in the current culture, then the symbol: Rate 12.5 and symbol "€" give "12.50
      // €" under en-US and "12,50 €" under de-DE.
      get { return Rate.ToString( "0.00", CultureInfo.CurrentCulture ) + " " + CurrencySymbol; }
    }

    public string CurrencySymbol
    {
      get { return GetPropertyValue( HourlyRateConstants.IdCurrencySymbol ) as string; }
      set { SetPropertyValue( HourlyRateConstants.IdCurrencySymbol, value ); }
    }

    public IListMapModelItem<IHourlyRateException> HourlyRateExceptions
    {
      get { return GetPropertyValue( HourlyRateConstants.IdHourlyRateExceptions ) as IListMapModelItem<IHourlyRateException>; }
    }

    public IHourlyRateException CreateHourlyRateException()
    {
      // Exceptions get an upper-case GUID id but, unlike categories from CreateCategory, no
      // creation or modification date.
      IHourlyRateException hourlyRateException = CreateItem( HourlyRateConstants.IdHourlyRateExceptions ) as IHourlyRateException;
      hourlyRateException.Id = Guid.NewGuid().ToString( "D" ).ToUpperInvariant();
      return hourlyRateException;
    }
  }

  public class HourlyRateType : CategoryType
  {
    public HourlyRateType()
      : base( typeof( HourlyRate ), typeof( IHourlyRate ) )
    {
      AddPropertyType( HourlyRateConstants.IdRate, HourlyRateConstants.NameRate, DataType.Decimal );
      AddPropertyType( HourlyRateConstants.IdCurrencySymbol, HourlyRateConstants.NameCurrencySymbol, DataType.String );
      AddListMapModelItemPropertyType( HourlyRateConstants.IdHourlyRateExceptions, HourlyRateConstants.NameHourlyRateExceptions, new HourlyRateExceptionType(),
        PersistenceMode.Persistent, PersistenceMode.Persistent, false );
    }
  }

  public class HourlyRateException : CustomizableCategory, IHourlyRateException
  {
    public HourlyRateException( IModelProperty parentProperty, IModelItemType itemType ) : base( parentProperty, itemType ) { }

    /// <summary>
    /// HourlyRateException is not mapped in GetCategories, so GetCategory cannot find an exception
    /// by id.
    /// </summary>
    public override LatteItemKind ItemKind { get { return LatteItemKind.HourlyRateException; } }

    public string ConditionsDisplayText
    {
      // Enum names and hh:mm times are joined, giving for example "Monday-Friday 18:00-22:00".
      get { return StartDayOfWeek + "-" + EndDayOfWeek + " " + StartTimeDisplayText + "-" + EndTimeDisplayText; }
    }

    public decimal Rate
    {
      get { return (decimal)GetPropertyValue( HourlyRateExceptionConstants.IdRate ); }
      set { SetPropertyValue( HourlyRateExceptionConstants.IdRate, value ); }
    }

    public string RateDisplayText
    {
      // The same number format as HourlyRate.RateDisplayText, but without a currency symbol.
      get { return Rate.ToString( "0.00", CultureInfo.CurrentCulture ); }
    }

    public TipDayOfWeek StartDayOfWeek
    {
      get { return (TipDayOfWeek)GetPropertyValue( HourlyRateExceptionConstants.IdStartDayOfWeek ); }
      set { SetPropertyValue( HourlyRateExceptionConstants.IdStartDayOfWeek, value ); }
    }

    public TipDayOfWeek EndDayOfWeek
    {
      get { return (TipDayOfWeek)GetPropertyValue( HourlyRateExceptionConstants.IdEndDayOfWeek ); }
      set { SetPropertyValue( HourlyRateExceptionConstants.IdEndDayOfWeek, value ); }
    }

    public bool IsPublicHoliday
    {
      get { return (bool)GetPropertyValue( HourlyRateExceptionConstants.IdIsPublicHoliday ); }
      set { SetPropertyValue( HourlyRateExceptionConstants.IdIsPublicHoliday, value ); }
    }

    public TimeSpan StartTime
    {
      get { return (TimeSpan)GetPropertyValue( HourlyRateExceptionConstants.IdStartTime ); }
      set { SetPropertyValue( HourlyRateExceptionConstants.IdStartTime, value ); }
    }

    public string StartTimeDisplayText
    {
      // The hh:mm format shows only the hours and minutes part, so whole days in the span are
      // dropped: 1 day 2 hours shows as "02:00".
      get { return StartTime.ToString( @"hh\:mm", CultureInfo.InvariantCulture ); }
    }

    public TimeSpan EndTime
    {
      get { return (TimeSpan)GetPropertyValue( HourlyRateExceptionConstants.IdEndTime ); }
      set { SetPropertyValue( HourlyRateExceptionConstants.IdEndTime, value ); }
    }

    public string EndTimeDisplayText
    {
      get { return EndTime.ToString( @"hh\:mm", CultureInfo.InvariantCulture ); }
    }

    public string WorkTypeId
    {
      get { return GetPropertyValue( HourlyRateExceptionConstants.IdWorkTypeId ) as string; }
      set { SetPropertyValue( HourlyRateExceptionConstants.IdWorkTypeId, value ); }
    }

    public IWorkType WorkType
    {
      // Resolves the stored work type id; null when it is unset or not found.
      get { return GetCategory<IWorkType>( LatteItemKind.WorkType, WorkTypeId ); }
      set { WorkTypeId = value != null ? value.Id : null; }
    }

    public string WorkTypeDisplayText
    {
      get { return LatteItemHelper.GetName( WorkType ); }
    }

    public LatteFlagState ActivityFlag1
    {
      // Uses the same nibble layout as the CalendarDay flags, with ActivityFlag1 in bits 0 to 3
      // and ActivityFlag2 in bits 4 to 7.
      get { return LatteItemHelper.GetFlag( this, HourlyRateExceptionConstants.IdActivityFlags, 0 ); }
      set { LatteItemHelper.SetFlag( this, HourlyRateExceptionConstants.IdActivityFlags, 0, value ); }
    }

    public LatteFlagState ActivityFlag2
    {
      get { return LatteItemHelper.GetFlag( this, HourlyRateExceptionConstants.IdActivityFlags, 4 ); }
      set { LatteItemHelper.SetFlag( this, HourlyRateExceptionConstants.IdActivityFlags, 4, value ); }
    }
  }

  public class HourlyRateExceptionType : CategoryType
  {
    public HourlyRateExceptionType()
      : base( typeof( HourlyRateException ), typeof( IHourlyRateException ) )
    {
      AddPropertyType( HourlyRateExceptionConstants.IdRate, HourlyRateExceptionConstants.NameRate, DataType.Decimal );
      AddEnumValuePropertyType( HourlyRateExceptionConstants.IdStartDayOfWeek, HourlyRateExceptionConstants.NameStartDayOfWeek, typeof( TipDayOfWeek ), TipDayOfWeek.Monday, true );
      AddEnumValuePropertyType( HourlyRateExceptionConstants.IdEndDayOfWeek, HourlyRateExceptionConstants.NameEndDayOfWeek, typeof( TipDayOfWeek ), TipDayOfWeek.Sunday, true );
      AddPropertyType( HourlyRateExceptionConstants.IdIsPublicHoliday, HourlyRateExceptionConstants.NameIsPublicHoliday, DataType.Boolean );
      AddPropertyType( HourlyRateExceptionConstants.IdStartTime, HourlyRateExceptionConstants.NameStartTime, DataType.Time );
      AddPropertyType( HourlyRateExceptionConstants.IdEndTime, HourlyRateExceptionConstants.NameEndTime, DataType.Time );
      AddPropertyType( HourlyRateExceptionConstants.IdWorkTypeId, HourlyRateExceptionConstants.NameWorkTypeId, DataType.String );
      AddPropertyType( HourlyRateExceptionConstants.IdActivityFlags, HourlyRateExceptionConstants.NameActivityFlags, DataType.Integer );
    }
  }

  public class WeekdayDescriptor : ModelItem, IWeekdayDescriptor
  {
    // The descriptor's property types, which its serializer names.
    public static readonly ModelPropertyType dayOfWeekPropertyType = new ModelPropertyType( WeekdayDescriptorConstants.IdDayOfWeek, WeekdayDescriptorConstants.NameDayOfWeek, DataType.Enum ) { EnumType = typeof( TipDayOfWeek ), DefaultValue = TipDayOfWeek.Unspecified };
    public static readonly ModelPropertyType PlannedWorkingMinutesPropertyType = new ModelPropertyType( WeekdayDescriptorConstants.IdPlannedWorkingMinutes, WeekdayDescriptorConstants.NamePlannedWorkingMinutes, DataType.Integer ) { DefaultValue = 0 };
    public static readonly ModelPropertyType PlannedBreakStartTimePropertyType = new ModelPropertyType( WeekdayDescriptorConstants.IdPlannedBreakStartTime, WeekdayDescriptorConstants.NamePlannedBreakStartTime, DataType.Time ) { DefaultValue = TimeSpan.Zero };
    public static readonly ModelPropertyType PlannedBreakEndTimePropertyType = new ModelPropertyType( WeekdayDescriptorConstants.IdPlannedBreakEndTime, WeekdayDescriptorConstants.NamePlannedBreakEndTime, DataType.Time ) { DefaultValue = TimeSpan.Zero };

    public WeekdayDescriptor( IModelProperty parentProperty, IModelItemType itemType ) : base( parentProperty, itemType ) { }

    public TipDayOfWeek DayOfWeek
    {
      // Id is derived from this value, so a descriptor's id changes with its stored day.
      get { return (TipDayOfWeek)GetPropertyValue( dayOfWeekPropertyType.Id ); }
    }

    /// <summary>
    /// A descriptor is found by its day of the week, which its file stores.
    /// </summary>
    public override string Id
    {
      // With Monday stored this gives "Monday"; a value given through the setter shows only while
      // the day is Unspecified.
      get { return DayOfWeek != TipDayOfWeek.Unspecified ? DayOfWeek.ToString() : base.Id; }
      set { base.Id = value; }
    }

    public int PlannedWorkingMinutes
    {
      get { return (int)GetPropertyValue( WeekdayDescriptorConstants.IdPlannedWorkingMinutes ); }
      set { SetPropertyValue( WeekdayDescriptorConstants.IdPlannedWorkingMinutes, value ); }
    }

    public TimeSpan PlannedBreakStartTime
    {
      get { return (TimeSpan)GetPropertyValue( WeekdayDescriptorConstants.IdPlannedBreakStartTime ); }
      set { SetPropertyValue( WeekdayDescriptorConstants.IdPlannedBreakStartTime, value ); }
    }

    public TimeSpan PlannedBreakEndTime
    {
      get { return (TimeSpan)GetPropertyValue( WeekdayDescriptorConstants.IdPlannedBreakEndTime ); }
      set { SetPropertyValue( WeekdayDescriptorConstants.IdPlannedBreakEndTime, value ); }
    }
  }

  public class WeekdayDescriptorType : ModelItemType
  {
    public WeekdayDescriptorType()
      : base( typeof( WeekdayDescriptor ), typeof( IWeekdayDescriptor ) )
    {
      // The four static property types are put in directly, so every WeekdayDescriptorType shares
      // the same objects, as CalendarYearType does.
      foreach( ModelPropertyType propertyType in new[] { WeekdayDescriptor.dayOfWeekPropertyType, WeekdayDescriptor.PlannedWorkingMinutesPropertyType,
        WeekdayDescriptor.PlannedBreakStartTimePropertyType, WeekdayDescriptor.PlannedBreakEndTimePropertyType } )
      {
        PropertyTypes[propertyType.Id] = propertyType;
      }
    }
  }
}
