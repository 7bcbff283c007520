/*
 * The Latte model: user preferences, the category dictionary (shared, with the user's own copy),
 * activity days, calendar days, the day view's side pane and the draft items, each an item
 * property of the model that its serializer loads and commits.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  /// <summary>
  /// Each child item is stored as a property value under an id from LatteModelConstants; the
  /// getters cast with "as", so a missing or differently typed value reads as null rather than
  /// throwing.
  /// </summary>
  public class LatteModel : AbstractModel, ILatteModel
  {
    public LatteModel( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public ILocalizationProvider LocalizationProvider { get; set; }
    public bool AutoDeleteEmptyParentFolders { get; set; }
    public TipProductCode ProductCode { get; set; }

    public IUserPreferences UserPreferences
    {
      get { return GetPropertyValue( LatteModelConstants.IdUserPreferences ) as IUserPreferences; }
      set { SetPropertyValue( LatteModelConstants.IdUserPreferences, value, false ); }
    }

    /// <summary>
    /// A new preferences item; with initialize it gets the default language, formats and working day.
    /// </summary>
    public IUserPreferences CreateUserPreferences( bool initialize )
    {
      // The new item's type comes from the property type that LatteModelType registered under this
      // id, so it matches what the serializer loads; the item is returned without being assigned
      // to UserPreferences.
      IUserPreferences userPreferences = ItemTypeOf( LatteModelConstants.IdUserPreferences ).CreateInstance( true ) as IUserPreferences;
      if( initialize )
      {
        // With no localization provider set, the language falls back to "EN", which is also the
        // only code DefaultLocalizationProvider supports.
        userPreferences.LanguageCode = LocalizationProvider != null ? LocalizationProvider.LanguageCode : "EN";
        // These values equal the defaults the UserPreferences getters already return for a missing
        // entry; initializing writes them as real entries in the "General" section, so they are
        // stored on commit.
        userPreferences.DateFormat = DateFormat.SystemShort;
        userPreferences.TimeFormat = TimeFormat.SystemShort;
        userPreferences.PersonDayInMinutes = 480;
        userPreferences.TimeAdjustmentMode = TimeAdjustmentMode.AdjustPreviousActivity;
      }
      return userPreferences;
    }

    public ICategoryDictionary CategoryDictionary
    {
      get { return GetPropertyValue( LatteModelConstants.IdCategoryDictionary ) as ICategoryDictionary; }
      set { SetPropertyValue( LatteModelConstants.IdCategoryDictionary, value, false ); }
    }

    public ICategoryDictionary CreateCategoryDictionary( bool initialize )
    {
      return ItemTypeOf( LatteModelConstants.IdCategoryDictionary ).CreateInstance( true ) as ICategoryDictionary;
    }

    /// <summary>
    /// The user's own copy of a shared dictionary, with the user's visibility and use counts.
    /// </summary>
    public ICategoryDictionary UserCategoryDictionary
    {
      get { return GetPropertyValue( LatteModelConstants.IdUserCategoryDictionary ) as ICategoryDictionary; }
      set { SetPropertyValue( LatteModelConstants.IdUserCategoryDictionary, value, false ); }
    }

    public ICategoryDictionary CreateUserCategoryDictionary()
    {
      return ItemTypeOf( LatteModelConstants.IdUserCategoryDictionary ).CreateInstance( true ) as ICategoryDictionary;
    }

    public bool IsSharedCategoryDictionary
    {
      get { return (bool)GetPropertyValue( LatteModelConstants.IdIsSharedCategoryDictionary ); }
      protected set { SetPropertyValue( LatteModelConstants.IdIsSharedCategoryDictionary, value, false ); }
    }

    public IActivityDays ActivityDays
    {
      get { return GetPropertyValue( LatteModelConstants.IdActivityDays ) as IActivityDays; }
    }

    public ICalendarDays CalendarDays
    {
      get { return GetPropertyValue( LatteModelConstants.IdCalendarDays ) as ICalendarDays; }
    }

    public IDayViewSidePaneDescriptor DayViewSidePaneDescriptor
    {
      get { return GetPropertyValue( LatteModelConstants.IdDayViewSidePaneDescriptor ) as IDayViewSidePaneDescriptor; }
      set { SetPropertyValue( LatteModelConstants.IdDayViewSidePaneDescriptor, value, false ); }
    }

    public IDayViewSidePaneDescriptor CreateDayViewSidePaneDescriptor( bool initialize )
    {
      return ItemTypeOf( LatteModelConstants.IdDayViewSidePaneDescriptor ).CreateInstance( true ) as IDayViewSidePaneDescriptor;
    }

    public IDraftItemRepository DraftItemRepository
    {
      get { return GetPropertyValue( LatteModelConstants.IdDraftItemRepository ) as IDraftItemRepository; }
      set { SetPropertyValue( LatteModelConstants.IdDraftItemRepository, value, false ); }
    }

    public IDraftItemRepository CreateDraftItemRepository()
    {
      return ItemTypeOf( LatteModelConstants.IdDraftItemRepository ).CreateInstance( true ) as IDraftItemRepository;
    }

    /// <summary>
    /// Each half of the Day is looked up only when its flag is set and its collection exists, and
    /// is null otherwise; the create flags go to CreateOrGet. With the defaults both halves are
    /// looked up and neither is created. For example, GetDay(date, false, true, false, true) gives
    /// a Day whose activity day is null and whose calendar day is created when absent.
    /// </summary>
    public IDay GetDay( DateTime date, bool getActivityDay = true, bool getCalendarDay = true, bool createActivityDayIfNull = false, bool createCalendarDayIfNull = false )
    {
      return new Day(
        getActivityDay && ActivityDays != null ? ActivityDays.CreateOrGetActivityDay( date, createActivityDayIfNull ) : null,
        getCalendarDay && CalendarDays != null ? CalendarDays.CreateOrGetCalendarDay( date, createCalendarDayIfNull ) : null );
    }

    public IWeekdayDescriptor GetWeekdayDescriptor( TipDayOfWeek dayOfWeek )
    {
      // Descriptors are keyed by the enum member name, the same id that
      // CreateAndAddWeekdayDescriptors checks and adds. A dictionary that is not the concrete
      // CategoryDictionary gives null.
      CategoryDictionary categoryDictionary = CategoryDictionary as CategoryDictionary;
      return categoryDictionary != null ? categoryDictionary.WeekdayDescriptors[dayOfWeek.ToString()] : null;
    }

    /// <summary>
    /// Adds a descriptor for each day of the week that has none; true when one was added.
    /// </summary>
    public bool CreateAndAddWeekdayDescriptors()
    {
      CategoryDictionary categoryDictionary = CategoryDictionary as CategoryDictionary;
      bool added = false;
      if( categoryDictionary != null )
      {
        // Every TipDayOfWeek member except Unspecified gets a descriptor if its id is absent. On
        // an empty dictionary the first call adds one per day and returns true; a second call adds
        // nothing and returns false.
        foreach( TipDayOfWeek dayOfWeek in Enum.GetValues( typeof( TipDayOfWeek ) ) )
        {
          if( dayOfWeek != TipDayOfWeek.Unspecified && !categoryDictionary.WeekdayDescriptors.ContainsId( dayOfWeek.ToString() ) )
          {
            categoryDictionary.WeekdayDescriptors.Add( categoryDictionary.CreateWeekdayDescriptor( dayOfWeek ) );
            added = true;
          }
        }
      }
      return added;
    }

    /// <summary>
    /// Prepares a model whose folder may hold no data yet: the category dictionary gets a
    /// descriptor for each day of the week.
    /// </summary>
    public virtual void Initialize()
    {
      // With no category dictionary set there is nothing to fill, and the result of the call below
      // is not used.
      if( CategoryDictionary != null )
      {
        CreateAndAddWeekdayDescriptors();
      }
    }

    private IModelItemType ItemTypeOf( string propertyId )
    {
      // The cast needs the id to be registered as an item property in LatteModelType; the Create
      // methods depend on this lookup.
      return ( (IModelItemPropertyType)ItemType.GetPropertyType( propertyId ) ).ItemType;
    }
  }

  public class LatteModelType : AbstractModelType
  {
    public LatteModelType( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
      NativeType = typeof( LatteModel );
      AddModelItemPropertyType( LatteModelConstants.IdUserPreferences, LatteModelConstants.NameUserPreferences, new UserPreferencesType(), true, false );
      AddModelItemPropertyType( LatteModelConstants.IdCategoryDictionary, LatteModelConstants.NameCategoryDictionary, new CategoryDictionaryType(), true, true );
      // The user's copy uses the same item type as the shared dictionary but is stored under its
      // own id.
      AddModelItemPropertyType( LatteModelConstants.IdUserCategoryDictionary, LatteModelConstants.NameUserCategoryDictionary, new CategoryDictionaryType(), true, false );
      AddModelItemPropertyType( LatteModelConstants.IdActivityDays, LatteModelConstants.NameActivityDays, new ActivityDaysType(), true, true );
      AddModelItemPropertyType( LatteModelConstants.IdCalendarDays, LatteModelConstants.NameCalendarDays, new CalendarDaysType(), true, true );
      AddModelItemPropertyType( LatteModelConstants.IdDayViewSidePaneDescriptor, LatteModelConstants.NameDayViewSidePaneDescriptor, new DayViewSidePaneDescriptorType(), true, true );
      AddModelItemPropertyType( LatteModelConstants.IdDraftItemRepository, LatteModelConstants.NameDraftItemRepository, new DraftItemRepositoryType(), true, true );
      AddPropertyType( LatteModelConstants.IdIsSharedCategoryDictionary, LatteModelConstants.NameIsSharedCategoryDictionary, DataType.Boolean, false, false, null, Accessibility.AllowFullAccess, true );
    }
  }

  /// <summary>
  /// The activity day and the calendar day of one date.
  /// </summary>
  public class Day : IDay
  {
    /// <summary>
    /// Either day may be null; GetDay passes null for a half it did not look up or did not find.
    /// </summary>
    public Day( IActivityDay activityDay, ICalendarDay calendarDay )
    {
      ActivityDay = activityDay;
      CalendarDay = calendarDay;
    }

    public IActivityDay ActivityDay { get; private set; }
    public ICalendarDay CalendarDay { get; private set; }
  }
}
