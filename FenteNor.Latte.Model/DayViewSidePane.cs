/*
 * The day view's side pane (its tabs, each with a list of favorite activities) and the
 * repository of draft items.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  /// <summary>
  /// Persistent model item for the day view's side pane. It holds an ordered map of tab
  /// descriptors, plus the version number, product code and modification date stamped on the stored
  /// pane. Every property is read and written through the base class by a constant id that
  /// DayViewSidePaneDescriptorType registers, so any id used here must match one added there.
  /// </summary>
  public class DayViewSidePaneDescriptor : ModelItem, IDayViewSidePaneDescriptor
  {
    public DayViewSidePaneDescriptor( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    /// <summary>
    /// The `as` cast yields null instead of throwing if the stored value is not a list map of tab
    /// descriptors.
    /// </summary>
    public IListMapModelItem<IDayViewSidePaneTabDescriptor> SidePaneTabDescriptors
    {
      get { return GetPropertyValue( DayViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors ) as IListMapModelItem<IDayViewSidePaneTabDescriptor>; }
    }

    /// <summary>
    /// Asks the base class for a new item of the tabs property's item type, which
    /// DayViewSidePaneDescriptorType sets to DayViewSidePaneTabDescriptorType, and then gives it a
    /// fresh id.
    /// </summary>
    public IDayViewSidePaneTabDescriptor CreateSidePaneTabDescriptor()
    {
      // Because of the `as` cast, if CreateItem returned something that is not a tab descriptor,
      // the next line would throw NullReferenceException.
      IDayViewSidePaneTabDescriptor tabDescriptor = CreateItem( DayViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors ) as IDayViewSidePaneTabDescriptor;
      // Format "D" gives 32 hex digits in 8-4-4-4-12 groups joined by hyphens, 36 characters in
      // all. ToUpperInvariant makes the letters upper case independent of the current culture.
      tabDescriptor.Id = Guid.NewGuid().ToString( "D" ).ToUpperInvariant();
      return tabDescriptor;
    }

    public IModelVersionNumber VersionNumber
    {
      get { return GetPropertyValue( DayViewSidePaneDescriptorConstants.IdVersionNumber ) as IModelVersionNumber; }
      set { SetPropertyValue( DayViewSidePaneDescriptorConstants.IdVersionNumber, value, false ); }
    }

    public TipProductCode ProductCode
    {
      // The value is registered with DataType.Integer, so it is unboxed to int and then cast to
      // the enum. The setter converts back to int, so the stored type stays Integer.
      get { return (TipProductCode)(int)GetPropertyValue( DayViewSidePaneDescriptorConstants.IdProductCodeNumber ); }
      set { SetPropertyValue( DayViewSidePaneDescriptorConstants.IdProductCodeNumber, (int)value, false ); }
    }

    public DateTime ModificationDateUtc
    {
      // Only a getter exists here; the unboxing cast throws if the stored value is null or not a
      // DateTime.
      get { return (DateTime)GetPropertyValue( DayViewSidePaneDescriptorConstants.IdModificationDateUtc ); }
    }
  }

  /// <summary>
  /// Describes DayViewSidePaneDescriptor to the model layer: the class and interface to
  /// instantiate, and each property with its id, name, data type and, for the product code, its
  /// default.
  /// </summary>
  public class DayViewSidePaneDescriptorType : ModelItemType
  {
    public DayViewSidePaneDescriptorType()
      : base( typeof( DayViewSidePaneDescriptor ), typeof( IDayViewSidePaneDescriptor ) )
    {
      // The tabs are a list map whose items are made by a new DayViewSidePaneTabDescriptorType,
      // with both persistence modes set to Persistent.
      AddListMapModelItemPropertyType( DayViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors, DayViewSidePaneDescriptorConstants.NameSidePaneTabDescriptors,
        new DayViewSidePaneTabDescriptorType(), PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddVersionNumberPropertyType( DayViewSidePaneDescriptorConstants.IdVersionNumber, DayViewSidePaneDescriptorConstants.NameVersionNumber, false );
      // The default is the enum value converted to int, which matches the Integer data type that
      // the ProductCode accessors read and write.
      AddPropertyType( DayViewSidePaneDescriptorConstants.IdProductCodeNumber, DayViewSidePaneDescriptorConstants.NameProductCodeNumber, DataType.Integer, false, (int)TipProductCode.FenteNorSyncForWindows );
      AddPropertyType( DayViewSidePaneDescriptorConstants.IdModificationDateUtc, DayViewSidePaneDescriptorConstants.NameModificationDateUtc, DataType.DateTimeUtc, false );
    }
  }

  /// <summary>
  /// One tab of the side pane: its title, the file name and content of its favorite activity list,
  /// a Kind packed into a flags integer, display and tray-menu switches, an optional current
  /// project and a maximum count.
  /// </summary>
  public class DayViewSidePaneTabDescriptor : ModelItem, IDayViewSidePaneTabDescriptor
  {
    /// <summary>
    /// The file of the tab's favorite activity list.
    /// </summary>
    public const string FileNamePropertyId = DayViewSidePaneTabDescriptorConstants.IdFileName;

    public DayViewSidePaneTabDescriptor( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    /// <summary>
    /// Goes through FileNamePropertyId, which has the same value as
    /// DayViewSidePaneTabDescriptorConstants.IdFileName, the id the type registers.
    /// </summary>
    public string FileName
    {
      get { return GetPropertyValue( FileNamePropertyId ) as string; }
      set { SetPropertyValue( FileNamePropertyId, value ); }
    }

    public string Title
    {
      get { return GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdTitle ) as string; }
      set { SetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdTitle, value ); }
    }

    public IFavoriteActivityList FavoriteActivityList
    {
      get { return GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdFavoriteActivityList ) as IFavoriteActivityList; }
      set { SetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdFavoriteActivityList, value, false ); }
    }

    /// <summary>
    /// Builds a new favorite activity list of the item type registered for the FavoriteActivityList
    /// property. This method does not store it in that property; the FavoriteActivityList setter
    /// does that.
    /// </summary>
    public IFavoriteActivityList CreateFavoriteActivityList()
    {
      // The cast to IModelItemPropertyType is what exposes ItemType; it holds because the tab type
      // registers this id with AddModelItemPropertyType and a FavoriteActivityListType.
      IModelItemType itemType = ( (IModelItemPropertyType)ItemType.GetPropertyType( DayViewSidePaneTabDescriptorConstants.IdFavoriteActivityList ) ).ItemType;
      // The id is a new one until the list's file gives it its name.
      IFavoriteActivityList favoriteActivityList = itemType.CreateInstance( true ) as IFavoriteActivityList;
      // Same upper-case, hyphenated GUID format as the other ids created in this file.
      favoriteActivityList.Id = Guid.NewGuid().ToString( "D" ).ToUpperInvariant();
      return favoriteActivityList;
    }

    /// <summary>
    /// Kind occupies the low 8 bits of the Flags integer. For example, flags 0x0103 read as Kind 3,
    /// and setting Kind 5 computes (0x0103 &amp; ~0xFF) | 5 = 0x0105.
    /// </summary>
    public DayViewSidePaneTabDescriptorKind Kind
    {
      get { return (DayViewSidePaneTabDescriptorKind)( (int)GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdFlags ) & 0xFF ); }
      // The setter reads the current flags before writing, so bits above the low byte are kept. A
      // Kind value above 0xFF is not masked, so its high bits would be ORed into those kept bits.
      set { SetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdFlags, ( (int)GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdFlags ) & ~0xFF ) | (int)value ); }
    }

    public bool IsVisible
    {
      get { return (bool)GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdIsVisible ); }
      set { SetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdIsVisible, value ); }
    }

    public bool IsExpanded
    {
      get { return (bool)GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdIsExpanded ); }
      set { SetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdIsExpanded, value ); }
    }

    public bool EnableCurrentProject
    {
      get { return (bool)GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdEnableCurrentProject ); }
      set { SetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdEnableCurrentProject, value ); }
    }

    public string CurrentProjectId
    {
      get { return GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdCurrentProjectId ) as string; }
      set { SetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdCurrentProjectId, value ); }
    }

    /// <summary>
    /// Only the project id is stored. The getter resolves it on each call through
    /// LatteItemHelper.GetCategory with LatteItemKind.Project, and setting null clears the id.
    /// </summary>
    public IProject CurrentProject
    {
      get { return LatteItemHelper.GetCategory<IProject>( this, LatteItemKind.Project, CurrentProjectId ); }
      set { CurrentProjectId = value != null ? value.Id : null; }
    }

    /// <summary>
    /// Built from CurrentProject, so it follows any change to CurrentProjectId.
    /// </summary>
    public string CurrentProjectDisplayText
    {
      get { return LatteItemHelper.GetName( CurrentProject ); }
    }

    public bool AddCurrentProjectToTitle
    {
      get { return (bool)GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdAddCurrentProjectToTitle ); }
      set { SetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdAddCurrentProjectToTitle, value ); }
    }

    /// <summary>
    /// The icon mode is registered as an enum value property, so the stored object is cast directly
    /// to SidePaneTabDescriptorIconMode rather than through int as ProductCode is.
    /// </summary>
    public SidePaneTabDescriptorIconMode IconMode
    {
      get { return (SidePaneTabDescriptorIconMode)GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdIconMode ); }
      set { SetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdIconMode, value ); }
    }

    public bool ShowInTrayMenu
    {
      get { return (bool)GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdShowInTrayMenu ); }
      set { SetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdShowInTrayMenu, value ); }
    }

    public bool ShowAsTraySubMenu
    {
      get { return (bool)GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdShowAsTraySubMenu ); }
      set { SetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdShowAsTraySubMenu, value ); }
    }

    public int MaxCount
    {
      get { return (int)GetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdMaxCount ); }
      set { SetPropertyValue( DayViewSidePaneTabDescriptorConstants.IdMaxCount, value ); }
    }
  }

  /// <summary>
  /// Registers the tab's properties; each id here must match the one the corresponding accessor of
  /// DayViewSidePaneTabDescriptor passes to the base class.
  /// </summary>
  public class DayViewSidePaneTabDescriptorType : ModelItemType
  {
    public DayViewSidePaneTabDescriptorType()
      : base( typeof( DayViewSidePaneTabDescriptor ), typeof( IDayViewSidePaneTabDescriptor ) )
    {
      AddPropertyType( DayViewSidePaneTabDescriptorConstants.IdTitle, DayViewSidePaneTabDescriptorConstants.NameTitle, DataType.String );
      AddPropertyType( DayViewSidePaneTabDescriptorConstants.IdFileName, DayViewSidePaneTabDescriptorConstants.NameFileName, DataType.String );
      // The favorite activity list is a single nested model item made by FavoriteActivityListType;
      // CreateFavoriteActivityList reads this item type back through the property type.
      AddModelItemPropertyType( DayViewSidePaneTabDescriptorConstants.IdFavoriteActivityList, DayViewSidePaneTabDescriptorConstants.NameFavoriteActivityList, new FavoriteActivityListType(), true, false );
      // One integer carries Kind in its low byte (see DayViewSidePaneTabDescriptor.Kind); the
      // higher bits are left to whatever else is stored there.
      AddPropertyType( DayViewSidePaneTabDescriptorConstants.IdFlags, DayViewSidePaneTabDescriptorConstants.NameFlags, DataType.Integer );
      AddPropertyType( DayViewSidePaneTabDescriptorConstants.IdIsVisible, DayViewSidePaneTabDescriptorConstants.NameIsVisible, DataType.Boolean, true, true );
      AddPropertyType( DayViewSidePaneTabDescriptorConstants.IdIsExpanded, DayViewSidePaneTabDescriptorConstants.NameIsExpanded, DataType.Boolean );
      AddPropertyType( DayViewSidePaneTabDescriptorConstants.IdEnableCurrentProject, DayViewSidePaneTabDescriptorConstants.NameEnableCurrentProject, DataType.Boolean );
      AddPropertyType( DayViewSidePaneTabDescriptorConstants.IdCurrentProjectId, DayViewSidePaneTabDescriptorConstants.NameCurrentProjectId, DataType.String );
      AddPropertyType( DayViewSidePaneTabDescriptorConstants.IdAddCurrentProjectToTitle, DayViewSidePaneTabDescriptorConstants.NameAddCurrentProjectToTitle, DataType.Boolean );
      AddEnumValuePropertyType( DayViewSidePaneTabDescriptorConstants.IdIconMode, DayViewSidePaneTabDescriptorConstants.NameIconMode, typeof( SidePaneTabDescriptorIconMode ), null, true );
      AddPropertyType( DayViewSidePaneTabDescriptorConstants.IdShowInTrayMenu, DayViewSidePaneTabDescriptorConstants.NameShowInTrayMenu, DataType.Boolean );
      AddPropertyType( DayViewSidePaneTabDescriptorConstants.IdShowAsTraySubMenu, DayViewSidePaneTabDescriptorConstants.NameShowAsTraySubMenu, DataType.Boolean );
      AddPropertyType( DayViewSidePaneTabDescriptorConstants.IdMaxCount, DayViewSidePaneTabDescriptorConstants.NameMaxCount, DataType.Integer );
    }
  }

  /// <summary>
  /// The favorite activities shown in one tab, kept as a list map, with the same version, product
  /// code and modification date stamps as the side pane descriptor.
  /// </summary>
  public class FavoriteActivityList : ModelItem, IFavoriteActivityList
  {
    public FavoriteActivityList( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public IListMapModelItem<IFavoriteActivity> FavoriteActivities
    {
      get { return GetPropertyValue( FavoriteActivityListConstants.IdFavoriteActivities ) as IListMapModelItem<IFavoriteActivity>; }
    }

    /// <summary>
    /// Creates an entry of the list's item type (FavoriteActivityType, per
    /// FavoriteActivityListType) and gives it a new upper-case GUID id.
    /// </summary>
    public IFavoriteActivity CreateFavoriteActivity()
    {
      IFavoriteActivity favoriteActivity = CreateItem( FavoriteActivityListConstants.IdFavoriteActivities ) as IFavoriteActivity;
      favoriteActivity.Id = Guid.NewGuid().ToString( "D" ).ToUpperInvariant();
      return favoriteActivity;
    }

    /// <summary>
    /// A separator is an ordinary favorite activity with IsSeparator set. It therefore gets an id
    /// and the same item type as any other entry in the list.
    /// </summary>
    public IFavoriteActivity CreateSeparator()
    {
      IFavoriteActivity separator = CreateFavoriteActivity();
      separator.IsSeparator = true;
      return separator;
    }

    public IModelVersionNumber VersionNumber
    {
      get { return GetPropertyValue( FavoriteActivityListConstants.IdVersionNumber ) as IModelVersionNumber; }
      set { SetPropertyValue( FavoriteActivityListConstants.IdVersionNumber, value, false ); }
    }

    public TipProductCode ProductCode
    {
      get { return (TipProductCode)(int)GetPropertyValue( FavoriteActivityListConstants.IdProductCodeNumber ); }
      set { SetPropertyValue( FavoriteActivityListConstants.IdProductCodeNumber, (int)value, false ); }
    }

    public DateTime ModificationDateUtc
    {
      get { return (DateTime)GetPropertyValue( FavoriteActivityListConstants.IdModificationDateUtc ); }
    }
  }

  public class FavoriteActivityListType : ModelItemType
  {
    public FavoriteActivityListType()
      : base( typeof( FavoriteActivityList ), typeof( IFavoriteActivityList ) )
    {
      AddListMapModelItemPropertyType( FavoriteActivityListConstants.IdFavoriteActivities, FavoriteActivityListConstants.NameFavoriteActivities, new FavoriteActivityType(),
        PersistenceMode.Persistent, PersistenceMode.Persistent, false );
      AddVersionNumberPropertyType( FavoriteActivityListConstants.IdVersionNumber, FavoriteActivityListConstants.NameVersionNumber, false );
      // The product code is stored as an integer with the same default as the side pane
      // descriptor, which is why its getter unboxes to int first.
      AddPropertyType( FavoriteActivityListConstants.IdProductCodeNumber, FavoriteActivityListConstants.NameProductCodeNumber, DataType.Integer, false, (int)TipProductCode.FenteNorSyncForWindows );
      AddPropertyType( FavoriteActivityListConstants.IdModificationDateUtc, FavoriteActivityListConstants.NameModificationDateUtc, DataType.DateTimeUtc, false );
    }
  }

  /// <summary>
  /// A favorite activity extends Activity with a keyboard shortcut number and a flag that marks the
  /// entry as a separator.
  /// </summary>
  public class FavoriteActivity : Activity, IFavoriteActivity
  {
    /// <summary>
    /// The IsSeparator accessor below and FavoriteActivityType's registration share this constant,
    /// so both use one id.
    /// </summary>
    public const string IsSeparatorPropertyId = "9C4D2A71-0E3B-4F58-A6C2-7D1E5B3F8A24";

    public FavoriteActivity( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public int KeyboardShortcut
    {
      get { return (int)GetPropertyValue( FavoriteActivityConstants.IdKeyboardShortcut ); }
      set { SetPropertyValue( FavoriteActivityConstants.IdKeyboardShortcut, value ); }
    }

    public bool IsSeparator
    {
      get { return (bool)GetPropertyValue( IsSeparatorPropertyId ); }
      set { SetPropertyValue( IsSeparatorPropertyId, value ); }
    }
  }

  public class FavoriteActivityType : ActivityType
  {
    public FavoriteActivityType()
      : base( typeof( FavoriteActivity ), typeof( IFavoriteActivity ) )
    {
      AddPropertyType( FavoriteActivityConstants.IdKeyboardShortcut, FavoriteActivityConstants.NameKeyboardShortcut, DataType.Integer );
      // Registered with the literal name "IsSeparator" rather than a name from a constants class.
      AddPropertyType( FavoriteActivity.IsSeparatorPropertyId, "IsSeparator", DataType.Boolean );
    }
  }

  /// <summary>
  /// Repository of draft items: seven list maps, one per item kind, plus a version number and a
  /// product code. Its property types are static, so they are built once and shared by every
  /// DraftItemRepositoryType, which copies them into its PropertyTypes by id.
  /// </summary>
  public class DraftItemRepository : ModelItem, IDraftItemRepository
  {
    // The repository's property types, which its serializer names.
    public static readonly ModelItemPropertyType recJobsPropertyType = ListPropertyType( "5E3A9C1D-2B7F-4D60-8A15-C4E9F0B7D312", "Activities", new ActivityType() );
    /// <summary>
    /// Static fields initialize in textual order when the class is first used. ListPropertyType
    /// reads no other static field, so that order does not affect the result.
    /// </summary>
    public static readonly ModelItemPropertyType favoriteActivitiesPropertyType = ListPropertyType( "A1C7E5F3-9D2B-4B86-93E0-6F4A8D2C1B57", "FavoriteActivities", new FavoriteActivityType() );
    public static readonly ModelItemPropertyType workTypesPropertyType = ListPropertyType( "7B2D4F6A-1C3E-45A8-B9D0-E2F4A6C8B013", "WorkTypes", new WorkTypeType() );
    public static readonly ModelItemPropertyType projectsPropertyType = ListPropertyType( "C3E5A7B9-2D4F-4168-8A0C-1E3F5B7D9A24", "Projects", new ProjectType() );
    public static readonly ModelItemPropertyType personsPropertyType = ListPropertyType( "E4F6B8C0-3A5D-4279-9B1D-2F4A6C8E0B35", "Persons", new PersonType() );
    public static readonly ModelItemPropertyType hourlyRatesPropertyType = ListPropertyType( "F5A7C9D1-4B6E-438A-AC2E-3A5B7D9F1C46", "HourlyRates", new HourlyRateType() );
    public static readonly ModelItemPropertyType hourlyRateExceptionsPropertyType = ListPropertyType( "0A6B8D0E-5C7F-449B-BD3F-4B6C8E0A2D57", "HourlyRateExceptions", new HourlyRateExceptionType() );
    public static readonly ModelPropertyType tipVersionPropertyType = new ModelPropertyType( "1B7C9E1F-6D80-45AC-8E40-5C7D9F1B3E68", "VersionNumber", DataType.VersionNumber );
    /// <summary>
    /// Unlike the other two classes, the product code here is DataType.Enum with EnumType set and
    /// its default given as the enum value itself. The ProductCode accessors therefore cast
    /// directly to TipProductCode and store the enum without converting to int.
    /// </summary>
    public static readonly ModelPropertyType productCodePropertyType = new ModelPropertyType( "2C8DAF20-7E91-46BD-9F51-6D8EA02C4F79", "ProductCode", DataType.Enum ) { EnumType = typeof( TipProductCode ), DefaultValue = TipProductCode.FenteNorSyncForWindows };

    public DraftItemRepository( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    /// <summary>
    /// Builds a persistent list map property type for one item kind, with a ListMapModelItemType
    /// wrapping the given item type, and names it.
    /// </summary>
    private static ModelItemPropertyType ListPropertyType( string id, string name, IModelItemType itemType )
    {
      ModelItemPropertyType propertyType = new ModelItemPropertyType( id, DataType.ModelItemListMap, PersistenceMode.Persistent, null, new ListMapModelItemType( itemType ) );
      propertyType.Name = name;
      propertyType.CreateWithParent = true;
      return propertyType;
    }

    /// <summary>
    /// Each accessor looks its list up by the shared property type's Id; the `as` cast returns null
    /// if the value is missing or of another type.
    /// </summary>
    public IListMapModelItem<IActivity> Activities { get { return GetPropertyValue( recJobsPropertyType.Id ) as IListMapModelItem<IActivity>; } }
    public IListMapModelItem<IFavoriteActivity> FavoriteActivities { get { return GetPropertyValue( favoriteActivitiesPropertyType.Id ) as IListMapModelItem<IFavoriteActivity>; } }
    public IListMapModelItem<IWorkType> WorkTypes { get { return GetPropertyValue( workTypesPropertyType.Id ) as IListMapModelItem<IWorkType>; } }
    public IListMapModelItem<IProject> Projects { get { return GetPropertyValue( projectsPropertyType.Id ) as IListMapModelItem<IProject>; } }
    public IListMapModelItem<IPerson> Persons { get { return GetPropertyValue( personsPropertyType.Id ) as IListMapModelItem<IPerson>; } }
    public IListMapModelItem<IHourlyRate> HourlyRates { get { return GetPropertyValue( hourlyRatesPropertyType.Id ) as IListMapModelItem<IHourlyRate>; } }
    public IListMapModelItem<IHourlyRateException> HourlyRateExceptions { get { return GetPropertyValue( hourlyRateExceptionsPropertyType.Id ) as IListMapModelItem<IHourlyRateException>; } }

    /// <summary>
    /// Maps a LatteItemKind to the matching list as the non-generic IListMapModelItem. Any kind not
    /// listed gets null, so the result must be checked before use.
    /// </summary>
    public IListMapModelItem GetItems( LatteItemKind itemKind )
    {
      switch( itemKind )
      {
        case LatteItemKind.Activity: return Activities as IListMapModelItem;
        case LatteItemKind.FavoriteActivity: return FavoriteActivities as IListMapModelItem;
        case LatteItemKind.WorkType: return WorkTypes as IListMapModelItem;
        case LatteItemKind.Project: return Projects as IListMapModelItem;
        case LatteItemKind.Person: return Persons as IListMapModelItem;
        case LatteItemKind.HourlyRate: return HourlyRates as IListMapModelItem;
        case LatteItemKind.HourlyRateException: return HourlyRateExceptions as IListMapModelItem;
        default: return null;
      }
    }

    public IModelVersionNumber VersionNumber
    {
      get { return GetPropertyValue( tipVersionPropertyType.Id ) as IModelVersionNumber; }
      set { SetPropertyValue( tipVersionPropertyType.Id, value, false ); }
    }

    public TipProductCode ProductCode
    {
      // The value is stored as the enum itself (see productCodePropertyType), so this cast needs
      // no int step.
      get { return (TipProductCode)GetPropertyValue( productCodePropertyType.Id ); }
      set { SetPropertyValue( productCodePropertyType.Id, value, false ); }
    }
  }

  /// <summary>
  /// Gives the repository type its property types by reusing DraftItemRepository's static
  /// instances, rather than calling the Add helpers used by the other types in this file.
  /// </summary>
  public class DraftItemRepositoryType : ModelItemType
  {
    public DraftItemRepositoryType()
      : base( typeof( DraftItemRepository ), typeof( IDraftItemRepository ) )
    {
      foreach( ModelPropertyType propertyType in new ModelPropertyType[] {
        DraftItemRepository.recJobsPropertyType, DraftItemRepository.favoriteActivitiesPropertyType, DraftItemRepository.workTypesPropertyType,
        DraftItemRepository.projectsPropertyType, DraftItemRepository.personsPropertyType, DraftItemRepository.hourlyRatesPropertyType,
        DraftItemRepository.hourlyRateExceptionsPropertyType, DraftItemRepository.tipVersionPropertyType, DraftItemRepository.productCodePropertyType } )
      {
        // Entries are keyed by each property type's Id, the same ids the repository's accessors
        // pass to GetPropertyValue.
        PropertyTypes[propertyType.Id] = propertyType;
      }
    }
  }
}
