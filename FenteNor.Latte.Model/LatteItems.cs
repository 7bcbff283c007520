/*
 * Declares the item interfaces of the Latte model. These cover activity days made of IActivity
 * items, calendar days grouped into ICalendarYear objects, the category dictionary with its work
 * types, projects, collaboration types, persons, leave types and hourly rates, and favorite
 * activity lists. IDay pairs one date's activity day with its calendar day, as returned by
 * ILatteModel.GetDay. Items refer to categories through a recurring triple of an Id string, the
 * resolved object and a read-only display text, such as ProjectId, Project and ProjectDisplayText.
 */
using System;
using System.ComponentModel;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model
{
	/// <summary>
	/// The <b>IDay</b> interface provides the properties and methods required to
	/// access activity days and calendar days.
	/// </summary>
    public interface IDay
    {
    	// IDay

        IActivityDay ActivityDay { get; }
        /// <summary>
        /// Either member may be null, depending on the getActivityDay, getCalendarDay and create
        /// flags passed to ILatteModel.GetDay.
        /// </summary>
        ICalendarDay CalendarDay { get; }
    }

	/// <summary>
	/// The <b>IActivityDays</b> interface provides the properties and methods required to
	/// access individual instances of an activity day, which consists of a fix number of <see cref="IActivity"/> items.
	/// </summary>
    public interface IActivityDays : IModelItem
    {
        // IActivityDays

        IActivityDay CreateOrGetActivityDay(DateTime date, bool createIfNull = false);
        /// <summary>
        /// Activity days are looked up by date or by Id string, and ConvertDateToActivityDayId and
        /// ConvertActivityDayIdToDate translate between the two forms. createIfNull defaults to
        /// false.
        /// </summary>
        IActivityDay CreateOrGetActivityDay(string id, bool createIfNull = false);

        void RemoveActivityDay(IActivityDay activityDay);
        /// <summary>
        /// Removing and unloading are separate operations, and only UnloadActivityDay returns a
        /// bool.
        /// </summary>
        bool UnloadActivityDay(IActivityDay activityDay);

        string ConvertDateToActivityDayId(DateTime date);
        DateTime ConvertActivityDayIdToDate(string activityDayId);

		DateTime DateOfFirstActivityDay { get; }
		DateTime DateOfLastActivityDay { get; }
    }

	/// <summary>
	/// The <b>ICalendarDays</b> interface provides the properties and methods required to
	/// access individual instances of a calendar day, including annual leaves.
	/// </summary>
    public interface ICalendarDays : IModelItem
    {
        // ICalendarDays

        ICalendarYear CreateOrGetCalendarYear(Int32 year, bool createIfNull = false);
        /// <summary>
        /// Calendar days are reached either through a year, with CreateOrGetCalendarYear taking an
        /// Int32 year or an Id and ConvertYearToCalendarYearId converting between them, or directly
        /// by date or Id through CreateOrGetCalendarDay.
        /// </summary>
        ICalendarYear CreateOrGetCalendarYear(string id, bool createIfNull = false);

        void RemoveCalendarYear(ICalendarYear calendarYear);
        bool UnloadCalendarYear(ICalendarYear calendarYear);

        // ICalendarDays

        string ConvertYearToCalendarYearId(Int32 year);

        ICalendarDay CreateOrGetCalendarDay(DateTime date, bool createIfNull = false);
        ICalendarDay CreateOrGetCalendarDay(string id, bool createIfNull = false);

        void RemoveCalendarDay(ICalendarDay calendarDay);

        // ICalendarDays

        string ConvertDateToCalendarDayId(DateTime date);
    }

	/// <summary>
	/// The <b>ICalendarYear</b> interface provides the properties and methods required to
	/// manage a collection of calendar days for all days of the year in question.
	/// </summary>
    public interface ICalendarYear : IModelItem
    {
        // ICalendarYear

        Int32 Year { get; }

        /// <summary>
        /// CalendarYearDays lists this year's days. CreateCalendarDay takes a full DateTime rather
        /// than a day number.
        /// </summary>
        IListMapModelItem<ICalendarDay> CalendarYearDays { get; }
        ICalendarDay CreateCalendarDay(DateTime date);

        IModelVersionNumber VersionNumber { get; set; }
    }

	/// <summary>
	/// The <b>IActivity</b> interface provides the properties and methods required to
	/// identify and manage an activity item.
	/// </summary>
    public interface IActivity : IListModelItem, INotifyPropertyChanged
    {
        // IActivity

        DateTime StartTime { get; set; }
        string StartTimeDisplayText { get; }

        /// <summary>
        /// Only StartTime and EndTime are settable, while Duration and the display texts are
        /// read-only, so changing an activity's length goes through these two times.
        /// </summary>
        DateTime EndTime { get; set; }
        string EndTimeDisplayText { get; }

        // TimeSpan methods

        TimeSpan Duration { get; }
        string DurationDisplayText { get; }

        // DateTime methods

        bool HasNewDay { get; }

        // TipProject

        string ProjectId { get; set; }
        /// <summary>
        /// The project can be set as an object or through ProjectId, and ProjectDisplayText is
        /// read-only. WorkType and CollaborationType below follow the same pattern.
        /// </summary>
        IProject Project { get; set; }
        string ProjectDisplayText { get; }

        // TipWorkType

        string WorkTypeId { get; set; }
        IWorkType WorkType { get; set; }
        string WorkTypeDisplayText { get; }

        // TipCollaborationType

        string CollaborationTypeId { get; set; }
        ICollaborationType CollaborationType { get; set; }
        string CollaborationTypeDisplayText { get; }

        // TipPerson

        IListMapModelItem<IPersonId> PersonIds { get; }
        /// <summary>
        /// Attendees are stored as IPersonId items created with CreatePersonId(id), each resolving
        /// to an IPerson. PersonsDisplayText is their read-only text.
        /// </summary>
        string PersonsDisplayText { get; }
        IPersonId CreatePersonId(string id);

        /// <summary>
        /// Flag1 and Flag2 are tri-state, so Unspecified (0) is distinct from False (1). The
        /// WellKnownUserPreferencesEntryIds ActivityFlag1Name and ActivityFlag2Name hold the names
        /// of these flags.
        /// </summary>
        LatteFlagState Flag1 { get; set; }
        LatteFlagState Flag2 { get; set; }

        string Title { get; set; }
        string Comment { get; set; }

        /// <summary>
        /// ModificationDateUtc is settable on an activity but get-only on IActivityDay and
        /// IFavoriteActivityList.
        /// </summary>
        DateTime ModificationDateUtc { get; set; }
    }

	/// <summary>
	/// The <b>IActivityDay</b> interface provides the properties and methods required to
	/// manage a collection of activity day items.
	/// </summary>

    public interface IActivityDay : IModelItem
    {
        // IActivityDay

        DateTime Date { get; }

        IListMapModelItem<IActivity> Activities { get; }
        /// <summary>
        /// An activity day's activities live in its Activities list, and CreateActivity makes a new
        /// IActivity for this day.
        /// </summary>
        IActivity CreateActivity();

        TimeSpan ChargeableDuration { get; }

        IModelVersionNumber VersionNumber { get; set; }
        DateTime ModificationDateUtc { get; }
    }

	/// <summary>
	/// The <b>ICalendarDay</b> interface provides the properties and methods required to
	/// manage a collection of calendar day items.
	/// </summary>
    public interface ICalendarDay : IModelItem
    {
        // ICalendarDay

        DateTime Date { get; }
        Int32 DayOfYear { get; }

        string Comment { get; set; }

        /// <summary>
        /// IsHoliday and IsLeaveDay are separate bools, each with its own duration and
        /// TipDayDurationUnit, so one date can carry both a holiday and a leave entry.
        /// </summary>
        bool IsHoliday { get; set; }

        /// <summary>
        /// HolidayNames and HolidayDescriptions hold localizable strings, while HolidayName and
        /// HolidayDescription are read-only single strings.
        /// </summary>
        IModelLocalizableString HolidayNames { get; }
        string HolidayName { get; }

        IModelLocalizableString HolidayDescriptions { get; }
        string HolidayDescription { get; }

        TipDayDurationUnit HolidayDurationUnit { get; set; }
        /// <summary>
        /// The meaning of HolidayDuration depends on HolidayDurationUnit: with Minutes, 240 means
        /// four hours, and with Percent, 50 means 50 percent.
        /// </summary>
        Int32 HolidayDuration { get; set; }

        bool IsLeaveDay { get; set; }

        /// <summary>
        /// LeaveTypeId holds a leave type Id such as WellKnownLeaveTypeIds.AnnualLeave ("0"), and
        /// LeaveType gives the same leave type as an ILeaveType object.
        /// </summary>
        string LeaveTypeId { get; set; }

        ILeaveType LeaveType { get; set; }
        Int32 AnnualLeaveYear { get; set; }
        string LeaveComment { get; set; }

        TipDayDurationUnit LeaveDayDurationUnit { get; set; }
        /// <summary>
        /// LeaveDayDuration is read in the unit given by LeaveDayDurationUnit, exactly as
        /// HolidayDuration is read with HolidayDurationUnit.
        /// </summary>
        Int32 LeaveDayDuration { get; set; }

        LatteFlagState Flag1 { get; set; }
        LatteFlagState Flag2 { get; set; }
    }

	/// <summary>
	/// The <b>ICategoryDictionary</b> interface provides the properties and methods required to
	/// manage the persistency of collections of work types, projects, collaboration types, persons, leave types, hourly rates.
	/// </summary>
    public interface ICategoryDictionary : IModelItem
    {
    	// CategoryDictionary

        IListMapModelItem<IWorkType> WorkTypes { get; }
        /// <summary>
        /// Each category collection has a matching Create method. GetCategories(LatteItemKind)
        /// returns one of them untyped, for a kind chosen at run time.
        /// </summary>
        IWorkType CreateWorkType();

        IListMapModelItem<IProject> Projects { get; }
        IProject CreateProject();

        IListMapModelItem<ICollaborationType> CollaborationTypes { get; }
        ICollaborationType CreateCollaborationType();

        IListMapModelItem<IPerson> Persons { get; }
        IPerson CreatePerson();

        IListMapModelItem<ILeaveType> LeaveTypes { get; }
        ILeaveType CreateLeaveType();

        IListMapModelItem<IHourlyRate> HourlyRates { get; }
        IHourlyRate CreateHourlyRate();

    	// Helper Methods

		IListMapModelItem GetCategories(LatteItemKind itemKind);
		// Visibility and use count of the shared dictionary's categories, kept by the user
		IListMapModelItem<ICustomizableCategory> CustomizableCategories { get; }
		ICustomizableCategory CreateCustomizableCategory();

		// IChangeInfo

        IModelVersionNumber VersionNumber { get; set; }

        // ProductCode which has created this information

        TipProductCode ProductCode { get; set; }
    }

	/// <summary>
	/// The <b>ICategory</b> interface provides the properties and methods required to
	/// identify and manage the individual items inside the collections owned by
	/// work types, projects, collaboration types, persons, leave types, hourly rates.
	/// </summary>
    public interface ICategory : IListModelItem
    {
		// IModelObject

        IModelLocalizableString Names { get; }
        string Name { get; set; }

		// IModelObject

        string Comment { get; set; }
        bool IsVisible { get; set; }

        // LatteCategory

        string ParentCategoryId { get; set; }
        /// <summary>
        /// ParentCategoryId links a category to its parent by Id, which IProject also exposes as
        /// the ParentProject object. UseCount is a settable Int32.
        /// </summary>
        Int32 UseCount { get; set; }

		// ICategory

		LatteItemKind ItemKind { get; }
		/// <summary>
		/// ItemKind is a LatteItemKind value, so it can be tested against a mask with &amp;; for
		/// example, (ItemKind &amp; (WorkType | Project)) != 0 uses the mask 4 | 8 = 12.
		/// </summary>
		bool IsSystemCategory { get; }

        DateTime CreationDate { get; set; }
        DateTime ModificationDateUtc { get; set; }
    }

	/// <summary>
	/// The <b>IWorkType</b> interface provides the properties and methods required to
	/// identify a work type item.
	/// </summary>
    public interface ICustomizableCategory : ICategory
    {
    }
    public interface IWorkType : ICategory
    {
    	// IWorkType

        bool IsChargeable { get; set; }
        string NormalImageId { get; set; }
        string FocusImageId { get; set; }
        WorkTypeImageSourceType ImageSourceType { get; set; }
        bool IsSoloEffortHint { get; set; }
		/// <summary>
		/// IsForReportsOnly is get-only, unlike the other work type flags above.
		/// </summary>
		bool IsForReportsOnly { get; }
    }

	/// <summary>
	/// The <b>IProject</b> interface provides the properties and methods required to
	/// identify a project item.
	/// </summary>
    public interface IProject : ICategory
    {
    	// IProject

        string CostCenter { get; set; }

        string HourlyRateId { get; set; }
        /// <summary>
        /// A project's rate is referenced by HourlyRateId or by the IHourlyRate object, and
        /// HourlyRateDisplayText is read-only.
        /// </summary>
        IHourlyRate HourlyRate { get; set; }
        string HourlyRateDisplayText { get; }

        IProject ParentProject { get; set; }
    }

	/// <summary>
	/// The <b>ICollaborationType</b> interface provides the properties and methods required to
	/// identify and manage a collaboration type item.
	/// </summary>
    public interface ICollaborationType : ICategory
    {
    	// ICollaborationType

        bool IsSoloEffort { get; set; }
        bool IsInterrupting { get; set; }
    }

	/// <summary>
	/// The <b>IPerson</b> interface provides the properties and methods required to
	/// identify a person item.
	/// </summary>
    public interface IPerson : ICategory
    {
    	// IPerson

        string FirstName { get; set; }
        string LastName { get; set; }
    }

    /// <summary>
    /// The <b>IPersonId</b> interface provides the properties and methods required to
    /// identify an item that stores the person IDs of activity attendees.
    /// </summary>
    public interface IPersonId : IModelItem
    {
        /// <summary>
        /// Person is read-only; it gives the IPerson that this attendee entry of an activity refers
        /// to.
        /// </summary>
        IPerson Person { get; }
    }

	/// <summary>
	/// The <b>ILeaveType</b> interface provides the properties and methods required to
	/// identify and manage a leave type item.
	/// </summary>
    public interface ILeaveType : ICategory
    {
    	// ILeaveType

        bool IsPaid { get; set; }
    }

	/// <summary>
	/// The <b>IHourlyRate</b> interface provides the properties and methods required to
	/// identify and manage a hourly rate type item, which contains a list of <see cref="IHourlyRateException"/> items.
	/// </summary>
    public interface IHourlyRate : ICategory
    {
    	// IHourlyRate

        Decimal Rate { get; set; }
        /// <summary>
        /// Rate is a Decimal, so amounts such as 0.1 are held exactly rather than as a binary
        /// fraction. CurrencySymbol is stored apart from the number.
        /// </summary>
        string RateDisplayText { get; }
        string CurrencySymbol { get; set; }

        /// <summary>
        /// An hourly rate keeps its own list of exceptions, which are created with
        /// CreateHourlyRateException.
        /// </summary>
        IListMapModelItem<IHourlyRateException> HourlyRateExceptions { get; }
        IHourlyRateException CreateHourlyRateException();
    }

	/// <summary>
	/// The <b>IHourlyRateException</b> interface provides the properties and methods required to
	/// identify and manage a hourly rate exception item.
	/// </summary>
	public interface IHourlyRateException : ICategory
    {
    	// IHourlyRateException

		string ConditionsDisplayText { get; }

        Decimal Rate { get; set; }
        string RateDisplayText { get; }

        /// <summary>
        /// The exception is described by a day range from StartDayOfWeek to EndDayOfWeek in
        /// Monday-first numbering (0 to 6), a public holiday switch, a time window, a work type and
        /// two tri-state activity flags. ConditionsDisplayText is read-only.
        /// </summary>
        TipDayOfWeek StartDayOfWeek { get; set; }
        TipDayOfWeek EndDayOfWeek { get; set; }
        bool IsPublicHoliday { get; set; }
        TimeSpan StartTime { get; set; }
        string StartTimeDisplayText { get; }
        TimeSpan EndTime { get; set; }
        string EndTimeDisplayText { get; }
        string WorkTypeId { get; set; }
        IWorkType WorkType { get; set; }
        string WorkTypeDisplayText { get; }

        LatteFlagState ActivityFlag1 { get; set; }
        LatteFlagState ActivityFlag2 { get; set; }
    }

	/// <summary>
	/// The <b>IFavoriteActivityList</b> interface provides the properties and methods required to
	/// identify and manage a list of favorite activity items.
	/// </summary>
    public interface IFavoriteActivityList : IModelItem
    {
    	// IFavoriteActivityList

        IListMapModelItem<IFavoriteActivity> FavoriteActivities { get; }
        /// <summary>
        /// Separators are IFavoriteActivity items as well, made with CreateSeparator and marked by
        /// IsSeparator, so code walking FavoriteActivities should check IsSeparator before treating
        /// an entry as an activity.
        /// </summary>
        IFavoriteActivity CreateFavoriteActivity();
        IFavoriteActivity CreateSeparator();

        IModelVersionNumber VersionNumber { get; set; }
        TipProductCode ProductCode { get; set; }
        DateTime ModificationDateUtc { get; }
    }

	/// <summary>
	/// The <b>IFavoriteActivity</b> interface provides the properties and methods required to
	/// identify and use a favorite activity item.
	/// </summary>
    public interface IFavoriteActivity : IActivity
    {
    	// IFavoriteActivity

        Int32 KeyboardShortcut { get; set; }

        bool IsSeparator { get; set; }
    }
}
