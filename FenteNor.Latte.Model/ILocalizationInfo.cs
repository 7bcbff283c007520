/*
 * Declares the interfaces for localized user interface texts and for user preferences.
 * ILocalizationProvider turns built-in Ids and TipDayOfWeek values into display strings.
 * IUserPreferences stores values in sections of typed entries, addressed by a section Id and an
 * entry Id, and IWeekdayDescriptor carries planned working time for one day of the week. Typed
 * IUserPreferences properties such as LanguageCode and TimeAdjustmentMode sit beside the generic
 * Get and Set calls, whose Ids come from WellKnownUserPreferencesSectionIds and
 * WellKnownUserPreferencesEntryIds.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model
{
	/// <summary>
	/// The <b>ILocalizationProvider</b> interface provides the properties and methods required to
	/// load/save the strings displayed by the user interface.
	/// </summary>
	public interface ILocalizationProvider
    {
    	// ILocalizationProvider

		string LanguageCode { get; set; }
		string[] SupportedLanguageCodes { get; }
        string PersonDayUnitText { get; set; }
        string PublicHolidaysText { get; set; }
        string YesText { get; set; }
        string NoText { get; set; }
        string DefaultActivityFlag1Name { get; set; }
        string DefaultActivityFlag2Name { get; set; }
        string DefaultDayFlag1Name { get; set; }
        string DefaultDayFlag2Name { get; set; }
        string DefaultCurrentProjectText { get; set; }

        /// <summary>
        /// Each lookup takes the Id string of a built-in entry and returns its text. For example,
        /// GetLeaveTypeName takes WellKnownLeaveTypeIds.SickLeave ("1"), and
        /// GetFavoriteActivityTitle takes WellKnownFavoriteActivityIds.LunchBreak.
        /// </summary>
        string GetWorkTypeName(string workTypeId);
        string GetCollaborationTypeName(string collaborationTypeId);
        string GetLeaveTypeName(string leaveTypeId);
        string GetFavoriteActivityTitle(string favoriteActivityId);
        string GetSidePaneTabDescriptorTitle(string sidePaneTabDescriptorId);
        /// <summary>
        /// Takes the Monday-first TipDayOfWeek, so TipDayOfWeek.Monday (0) names the first day of
        /// the week.
        /// </summary>
        string GetWeekdayName(TipDayOfWeek tipDayOfWeek);
    }

	/// <summary>
	/// The <b>IUserPreferences</b> interface provides the properties and methods required to
	/// load/save/index user preferences of type <b>IUserPreferencesSection</b>, which contains
	/// a list of <b>IUserPreferencesEntry</b> items.
	/// </summary>
	public interface IUserPreferences : IModelItem
    {
    	// IUserPreferences

        IListMapModelItem<IUserPreferencesSection> Sections { get; }
        IUserPreferencesSection CreateSection(string id);

        /// <summary>
        /// Both getters take a defaultValue, which is null for strings and 0 for integers unless
        /// one is given. Pass an explicit default when a stored null or 0 must be told apart from
        /// the fallback.
        /// </summary>
        string GetStringValue(string sectionId, string entryId, string defaultValue = null);
        void SetStringValue(string sectionId, string entryId, string value);

        Int32 GetIntegerValue(string sectionId, string entryId, Int32 defaultValue = 0);
        void SetIntegerValue(string sectionId, string entryId, Int32 value);

        /// <summary>
        /// Entries are addressed by a section Id plus an entry Id. For example,
        /// WellKnownUserPreferencesSectionIds.Directories ("Paths") pairs with
        /// WellKnownUserPreferencesEntryIds.Directory1 ("DataDirPathName").
        /// </summary>
        void RemoveEntry(string sectionId, string entryId);

        // LanguageCode

        string LanguageCode { get; set; }

        // ThemeBackground

        string ThemeBackground { get; set; }

		// DateFormat

        DateFormat DateFormat { get; set; }

		// TimeFormat

        TimeFormat TimeFormat { get; set; }

		// DurationFormat

        DurationFormat DurationFormat { get; set; }

		// CurrencyFormat

        CurrencyFormat CurrencyFormat { get; set; }

        // PersonDayInMinutes

        Int32 PersonDayInMinutes { get; set; }

        // TimeAdjustmentMode

        TimeAdjustmentMode TimeAdjustmentMode { get; set; }

        // VersionNumber

        IModelVersionNumber VersionNumber { get; set; }

        // ProductCode which has created this information

        TipProductCode ProductCode { get; set; }
	}

	/// <summary>
	/// The <b>IUserPreferencesEntry</b> interface provides the properties and methods required to
	/// identify an individual user preferences item, e.g. the TimeFormat.
	/// </summary>
	public interface IUserPreferencesEntry : IModelItem
	{
        // IUserPreferencesEntry

        object Value { get; set; }
        /// <summary>
        /// DataType records the type of Value, since Value itself is declared only as object.
        /// </summary>
        DataType DataType { get; set; }
	}

	/// <summary>
	/// The <b>IUserPreferencesSection</b> interface provides the properties and methods required to
	/// identify a user preferences section, which contains a list of <b>IUserPreferencesEntry</b> items such as <i>Directories</i>.
	/// </summary>
	public interface IUserPreferencesSection : IModelItem
	{
		// IUserPreferencesSection

        IListMapModelItem<IUserPreferencesEntry> Entries { get; }
		/// <summary>
		/// A new entry gets DataType.String when no type is passed.
		/// </summary>
		IUserPreferencesEntry CreateEntry(string id, DataType dataType = DataType.String);
	}

	/// <summary>
	/// The <b>IWeekdayDescriptor</b> interface provides the properties and methods required to
	/// identify a day of the week by its day of week item no. (TipDayOfWeek) and its name ("Monday", "Tuesday", ...)
	/// </summary>
	public interface IWeekdayDescriptor : IModelItem
	{
		// IWeekdayDescriptor

		TipDayOfWeek DayOfWeek { get; }
		/// <summary>
		/// PlannedWorkingMinutes counts minutes as an Int32, so an eight-hour day is 8 × 60 = 480.
		/// The planned break is given as two TimeSpan values.
		/// </summary>
		Int32 PlannedWorkingMinutes { get; set; }
		TimeSpan PlannedBreakStartTime { get; set; }
		TimeSpan PlannedBreakEndTime { get; set; }
	}
}
