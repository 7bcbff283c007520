/*
 * Calendar days: one calendar year per year, held by a property of the calendar days item whose
 * id is the year ("yyyy"); a year holds its days, each with its holiday, leave and flags.
 */
using System;
using System.Globalization;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  /// <summary>
  /// Keeps a calendar in three levels. The days item holds one property per year, keyed by the
  /// four-digit year. Each year holds a list map of its days keyed by "yyyy-MM-dd", and each day
  /// keeps its holiday and leave state in a flag enum plus two four-bit flags. Year lookups go
  /// through LatteItemHelper, which creates the year property on demand, treats a property marked
  /// for delete as empty, and clears that mark when a year is made again. Day lookups first resolve
  /// the year of the date and then the day by its formatted date; either is created only when
  /// createIfNull is set. The Type classes register the property types that the item classes read
  /// and write by id.
  /// </summary>
  public class CalendarDays : ModelItem, ICalendarDays
  {
    public CalendarDays( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    /// <summary>
    /// Converts the year to its four-digit id, so 2024 and "2024" reach the same year property.
    /// </summary>
    public ICalendarYear CreateOrGetCalendarYear( int year, bool createIfNull = false )
    {
      return CreateOrGetCalendarYear( ConvertYearToCalendarYearId( year ), createIfNull );
    }

    public ICalendarYear CreateOrGetCalendarYear( string id, bool createIfNull = false )
    {
      // Even a plain get adds an empty property under this id when none exists, so the days item
      // gains one property for each year asked for.
      IModelPropertyInternal yearProperty = LatteItemHelper.CreateOrGetItemProperty( this, CalendarDaysConstants.IdCalendarYear, id );
      // A year removed by RemoveCalendarYear keeps its property, but marked for delete, and counts
      // as absent here until it is created again.
      ICalendarYear calendarYear = yearProperty.MarkedForDelete ? null : yearProperty.Value as ICalendarYear;
      // With createIfNull false a missing year gives null, and callers such as
      // CreateOrGetCalendarDay and RemoveCalendarDay stop there.
      if( calendarYear == null && createIfNull )
      {
        // CreateItemOfProperty also clears the delete mark, so a removed year can be brought back
        // under the same id.
        calendarYear = LatteItemHelper.CreateItemOfProperty( yearProperty ) as ICalendarYear;
        // Both the item id and the stored year value get the id, so the year is found by id and
        // CalendarYear.Year can parse it.
        calendarYear.Id = id;
        ( (ModelItem)calendarYear ).SetPropertyValue( CalendarYear.yearPropertyType.Id, id, false );
      }
      return calendarYear;
    }

    public void RemoveCalendarYear( ICalendarYear calendarYear )
    {
      // The year's property stays in place with no value and marked for delete, so the year then
      // looks absent to CreateOrGetCalendarYear.
      LatteItemHelper.RemoveItemOfProperty( calendarYear );
    }

    public bool UnloadCalendarYear( ICalendarYear calendarYear )
    {
      // Returns false and keeps the year when it or any of its days is modified; otherwise its
      // property is dropped and the next request reads the year anew.
      return LatteItemHelper.UnloadItemOfProperty( this, calendarYear );
    }

    public string ConvertYearToCalendarYearId( int year )
    {
      // Pads to at least four digits: 2024 gives "2024" and 987 gives "0987".
      return year.ToString( "0000", CultureInfo.InvariantCulture );
    }

    public ICalendarDay CreateOrGetCalendarDay( DateTime date, bool createIfNull = false )
    {
      // A null year here means the year is missing and nothing is to be created, so no day can
      // exist either.
      ICalendarYear calendarYear = CreateOrGetCalendarYear( date.Year, createIfNull );
      if( calendarYear == null )
      {
        return null;
      }
      // Days are keyed by the same "yyyy-MM-dd" text that CreateCalendarDay gives as id, so a date
      // with a time of day still finds its day.
      ICalendarDay calendarDay = calendarYear.CalendarYearDays[ConvertDateToCalendarDayId( date )];
      if( calendarDay == null && createIfNull )
      {
        // CreateCalendarDay only makes the item; the Add below is what puts it into the year's
        // list.
        calendarDay = calendarYear.CreateCalendarDay( date );
        calendarYear.CalendarYearDays.Add( calendarDay );
      }
      return calendarDay;
    }

    public ICalendarDay CreateOrGetCalendarDay( string id, bool createIfNull = false )
    {
      // The id must be exactly "yyyy-MM-dd"; any other text makes ParseExact throw a
      // FormatException.
      return CreateOrGetCalendarDay( DateTime.ParseExact( id, "yyyy-MM-dd", CultureInfo.InvariantCulture ), createIfNull );
    }

    public void RemoveCalendarDay( ICalendarDay calendarDay )
    {
      // The year is looked up without creating it, so removing a day of a missing year does
      // nothing.
      ICalendarYear calendarYear = CreateOrGetCalendarYear( calendarDay.Date.Year );
      if( calendarYear != null )
      {
        calendarYear.CalendarYearDays.Remove( calendarDay );
      }
    }

    public string ConvertDateToCalendarDayId( DateTime date )
    {
      // Must match the format in CalendarYear.CreateCalendarDay and CalendarDay.Id, or lookups by
      // date miss.
      return date.ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture );
    }
  }

  public class CalendarDaysType : ModelItemType
  {
    public CalendarDaysType()
      : base( typeof( CalendarDays ), typeof( ICalendarDays ) )
    {
      // Each per-year property that CreateOrGetItemProperty makes comes from this one property
      // type, registered under IdCalendarYear.
      AddModelItemPropertyType( CalendarDaysConstants.IdCalendarYear, CalendarDaysConstants.NameCalendarYear, new CalendarYearType(), true, false );
    }
  }

  /// <summary>
  /// What kind of day a calendar day is.
  /// </summary>
  [Flags]
  public enum CalendarDayKind
  {
    None = 0,
    /// <summary>
    /// The values combine as flags: a day that is both holiday and leave day has Kind 3.
    /// </summary>
    Holiday = 1,
    LeaveDay = 2
  }

  public class CalendarYear : ModelItem, ICalendarYear
  {
    // The year's property types, which its serializer names.
    public static readonly ModelPropertyType yearPropertyType = new ModelPropertyType( CalendarYearConstants.IdYear, CalendarYearConstants.NameYear, DataType.String );
    public static readonly ModelPropertyType tipVersionPropertyType = new ModelPropertyType( CalendarYearConstants.IdVersionNumber, CalendarYearConstants.NameVersionNumber, DataType.VersionNumber );
    /// <summary>
    /// The days list is built by ListPropertyType, which sets CreateWithParent on it.
    /// </summary>
    public static readonly ModelItemPropertyType daysPropertyType = LatteItemHelper.ListPropertyType( CalendarYearConstants.IdCalendarYearDays, CalendarYearConstants.NameCalendarYearDays, new CalendarDayType() );

    public CalendarYear( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public int Year
    {
      // Reads the stored year text and falls back to the item id when none is stored; "0987"
      // parses to 987, and text that is not a number makes int.Parse throw.
      get { return int.Parse( GetPropertyValue( yearPropertyType.Id ) as string ?? Id, CultureInfo.InvariantCulture ); }
    }

    public IListMapModelItem<ICalendarDay> CalendarYearDays
    {
      get { return GetPropertyValue( CalendarYearConstants.IdCalendarYearDays ) as IListMapModelItem<ICalendarDay>; }
    }

    public ICalendarDay CreateCalendarDay( DateTime date )
    {
      // The new day is not added to CalendarYearDays; the caller adds it.
      ICalendarDay calendarDay = CreateItem( CalendarYearConstants.IdCalendarYearDays ) as ICalendarDay;
      // The time of day is dropped, so 2024-03-05 17:30 gives a day with id "2024-03-05" and a
      // date at midnight, along with its day of the year.
      calendarDay.Id = date.ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture );
      ( (ModelItem)calendarDay ).SetPropertyValue( CalendarDayConstants.IdDate, date.Date, false );
      ( (ModelItem)calendarDay ).SetPropertyValue( CalendarDayConstants.IdDayOfYear, date.DayOfYear, false );
      return calendarDay;
    }

    public IModelVersionNumber VersionNumber
    {
      get { return GetPropertyValue( CalendarYearConstants.IdVersionNumber ) as IModelVersionNumber; }
      set { SetPropertyValue( CalendarYearConstants.IdVersionNumber, value, false ); }
    }
  }

  public class CalendarYearType : ModelItemType
  {
    public CalendarYearType()
      : base( typeof( CalendarYear ), typeof( ICalendarYear ) )
    {
      // Uses the static property types of CalendarYear, so every year type holds the same three
      // objects.
      PropertyTypes[CalendarYear.yearPropertyType.Id] = CalendarYear.yearPropertyType;
      PropertyTypes[CalendarYear.tipVersionPropertyType.Id] = CalendarYear.tipVersionPropertyType;
      PropertyTypes[CalendarYear.daysPropertyType.Id] = CalendarYear.daysPropertyType;
    }
  }

  public class CalendarDay : ModelItem, ICalendarDay
  {
    public CalendarDay( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public DateTime Date
    {
      get
      {
        DateTime date = (DateTime)GetPropertyValue( CalendarDayConstants.IdDate );
        // An unset date equals DateTime.MinValue; the date then comes from the id, which must be
        // "yyyy-MM-dd".
        return date != DateTime.MinValue ? date.Date : DateTime.ParseExact( base.Id, "yyyy-MM-dd", CultureInfo.InvariantCulture );
      }
    }

    /// <summary>
    /// A day is found by its date, which its file stores.
    /// </summary>
    public override string Id
    {
      get
      {
        DateTime date = (DateTime)GetPropertyValue( CalendarDayConstants.IdDate );
        // Once a date is stored it decides the id, so a value given through the setter shows only
        // while the date is unset.
        return date != DateTime.MinValue ? date.ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture ) : base.Id;
      }
      set { base.Id = value; }
    }

    public int DayOfYear
    {
      // Computed from Date, not read from the stored day-of-year value.
      get { return Date.DayOfYear; }
    }

    public string Comment
    {
      get { return GetPropertyValue( CalendarDayConstants.IdComment ) as string; }
      set { SetPropertyValue( CalendarDayConstants.IdComment, value ); }
    }

    public bool IsHoliday
    {
      get { return ( Kind & CalendarDayKind.Holiday ) != 0; }
      // Changes only the holiday bit: Kind LeaveDay (2) becomes 3 when set true, and 3 goes back
      // to 2 when set false.
      set { Kind = value ? Kind | CalendarDayKind.Holiday : Kind & ~CalendarDayKind.Holiday; }
    }

    private CalendarDayKind Kind
    {
      // Holiday and leave state share this one stored value, read and written whole by IsHoliday
      // and IsLeaveDay.
      get { return (CalendarDayKind)GetPropertyValue( CalendarDayConstants.IdDayKindInternal ); }
      set { SetPropertyValue( CalendarDayConstants.IdDayKindInternal, value ); }
    }

    public IModelLocalizableString HolidayNames
    {
      get { return GetPropertyValue( CalendarDayConstants.IdHolidayNames ) as IModelLocalizableString; }
    }

    public string HolidayName
    {
      // Null when the day has no holiday names.
      get { return LocalizedText( HolidayNames ); }
    }

    public IModelLocalizableString HolidayDescriptions
    {
      get { return GetPropertyValue( CalendarDayConstants.IdHolidayDescriptions ) as IModelLocalizableString; }
    }

    public string HolidayDescription
    {
      get { return LocalizedText( HolidayDescriptions ); }
    }

    public TipDayDurationUnit HolidayDurationUnit
    {
      get { return (TipDayDurationUnit)GetPropertyValue( CalendarDayConstants.IdHolidayDurationUnit ); }
      set { SetPropertyValue( CalendarDayConstants.IdHolidayDurationUnit, value ); }
    }

    public int HolidayDuration
    {
      get { return (int)GetPropertyValue( CalendarDayConstants.IdHolidayDuration ); }
      set { SetPropertyValue( CalendarDayConstants.IdHolidayDuration, value ); }
    }

    public bool IsLeaveDay
    {
      get { return ( Kind & CalendarDayKind.LeaveDay ) != 0; }
      // The same bit update as IsHoliday, on the LeaveDay bit.
      set { Kind = value ? Kind | CalendarDayKind.LeaveDay : Kind & ~CalendarDayKind.LeaveDay; }
    }

    public string LeaveTypeId
    {
      get { return GetPropertyValue( CalendarDayConstants.IdLeaveTypeId ) as string; }
      set { SetPropertyValue( CalendarDayConstants.IdLeaveTypeId, value ); }
    }

    public ILeaveType LeaveType
    {
      // Resolves the stored id among the model's leave types; null when the id is empty or not
      // found there.
      get { return LatteItemHelper.GetCategory<ILeaveType>( this, LatteItemKind.LeaveType, LeaveTypeId ); }
      set { LeaveTypeId = value != null ? value.Id : null; }
    }

    public int AnnualLeaveYear
    {
      get { return (int)GetPropertyValue( CalendarDayConstants.IdAnnualLeaveYear ); }
      set { SetPropertyValue( CalendarDayConstants.IdAnnualLeaveYear, value ); }
    }

    public string LeaveComment
    {
      get { return GetPropertyValue( CalendarDayConstants.IdLeaveComment ) as string; }
      set { SetPropertyValue( CalendarDayConstants.IdLeaveComment, value ); }
    }

    public TipDayDurationUnit LeaveDayDurationUnit
    {
      get { return (TipDayDurationUnit)GetPropertyValue( CalendarDayConstants.IdLeaveDayDurationUnit ); }
      set { SetPropertyValue( CalendarDayConstants.IdLeaveDayDurationUnit, value ); }
    }

    public int LeaveDayDuration
    {
      get { return (int)GetPropertyValue( CalendarDayConstants.IdLeaveDayDuration ); }
      set { SetPropertyValue( CalendarDayConstants.IdLeaveDayDuration, value ); }
    }

    public LatteFlagState Flag1
    {
      // Flag1 is the low four bits of the flags value and Flag2 the next four: flags 0x25 give
      // Flag1 5 and Flag2 2.
      get { return LatteItemHelper.GetFlag( this, CalendarDayConstants.IdFlags, 0 ); }
      set { LatteItemHelper.SetFlag( this, CalendarDayConstants.IdFlags, 0, value ); }
    }

    public LatteFlagState Flag2
    {
      get { return LatteItemHelper.GetFlag( this, CalendarDayConstants.IdFlags, 4 ); }
      set { LatteItemHelper.SetFlag( this, CalendarDayConstants.IdFlags, 4, value ); }
    }

    /// <summary>
    /// The text in the model's language.
    /// </summary>
    private string LocalizedText( IModelLocalizableString localizableString )
    {
      ILatteModel latteModel = Model as ILatteModel;
      // Without a Latte model or a localization provider, null is passed as the language, unlike
      // ModelCategory, which uses "EN".
      string languageCode = latteModel != null && latteModel.LocalizationProvider != null ? latteModel.LocalizationProvider.LanguageCode : null;
      return localizableString != null ? localizableString.GetString( languageCode ) : null;
    }
  }

  public class CalendarDayType : ModelItemType
  {
    public CalendarDayType()
      : base( typeof( CalendarDay ), typeof( ICalendarDay ) )
    {
      AddPropertyType( CalendarDayConstants.IdComment, CalendarDayConstants.NameComment, DataType.String );
      AddPropertyType( CalendarDayConstants.IdHolidayNames, CalendarDayConstants.NameHolidayNames, DataType.LocalizableString );
      AddPropertyType( CalendarDayConstants.IdHolidayDescriptions, CalendarDayConstants.NameHolidayDescriptions, DataType.LocalizableString );
      AddEnumValuePropertyType( CalendarDayConstants.IdHolidayDurationUnit, CalendarDayConstants.NameHolidayDurationUnit, typeof( TipDayDurationUnit ), null, true );
      AddPropertyType( CalendarDayConstants.IdHolidayDuration, CalendarDayConstants.NameHolidayDuration, DataType.Integer );
      AddPropertyType( CalendarDayConstants.IdLeaveTypeId, CalendarDayConstants.NameLeaveTypeId, DataType.String );
      AddPropertyType( CalendarDayConstants.IdAnnualLeaveYear, CalendarDayConstants.NameAnnualLeaveYear, DataType.Integer );
      AddPropertyType( CalendarDayConstants.IdLeaveComment, CalendarDayConstants.NameLeaveComment, DataType.String );
      AddEnumValuePropertyType( CalendarDayConstants.IdLeaveDayDurationUnit, CalendarDayConstants.NameLeaveDayDurationUnit, typeof( TipDayDurationUnit ), null, true );
      AddPropertyType( CalendarDayConstants.IdLeaveDayDuration, CalendarDayConstants.NameLeaveDayDuration, DataType.Integer );
      AddPropertyType( CalendarDayConstants.IdFlags, CalendarDayConstants.NameFlags, DataType.Integer );
      AddPropertyType( CalendarDayConstants.IdDayOfYear, CalendarDayConstants.NameDayOfYear, DataType.Integer );
      AddPropertyType( CalendarDayConstants.IdDate, CalendarDayConstants.NameDate, DataType.Date );
      // The day kind is stored under its own id, and Kind casts whatever value it holds to
      // CalendarDayKind.
      AddEnumValuePropertyType( CalendarDayConstants.IdDayKindInternal, CalendarDayConstants.NameDayKindInternal, typeof( CalendarDayKind ), CalendarDayKind.None, true );
    }
  }
}
