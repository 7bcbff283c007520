using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// The property ids of the Latte items under the names that the XML serializers use.
	/// </summary>
	public static class SDLatteStub
	{
		public const string CategoryIdPropertyId = CafeModelConstants.IdId;
		public const string AccessibleCategoryNamePropertyId = CategoryConstants.IdNames;
		public const string AccessibleCategoryVisiblePropertyId = CategoryConstants.IdIsVisible;
		public const string DateStampedCreationDatePropertyId = CategoryConstants.IdCreationDate;
		public const string DateStampedModificationDateUTCPropertyId = CategoryConstants.IdModificationDateUtc;
		public const string CollaborationTypeSoloEffortPropertyId = CollaborationTypeConstants.IdIsSoloEffort;
		public const string CategoryInterruptingPropertyId = CollaborationTypeConstants.IdIsInterrupting;

		public const string CategoryDictionaryVersionNumberPropertyId = CategoryDictionaryConstants.IdVersionNumber;
		public const string CategoryDictionaryProductCodePropertyId = CategoryDictionaryConstants.IdProductCodeNumber;
		public const string CategoryDictionaryWorkTypesPropertyId = CategoryDictionaryConstants.IdWorkTypes;
		public const string CategoryDictionaryProjectsPropertyId = CategoryDictionaryConstants.IdProjects;
		public const string CategoryDictionaryCollaborationTypesPropertyId = CategoryDictionaryConstants.IdCollaborationTypes;
		public const string CategoryDictionaryPersonsPropertyId = CategoryDictionaryConstants.IdPersons;
		public const string CategoryDictionaryLeaveTypesPropertyId = CategoryDictionaryConstants.IdLeaveTypes;
		public const string CategoryDictionaryHourlyRatesPropertyId = CategoryDictionaryConstants.IdHourlyRates;
		public const string WeekdayDescriptorContainerPropertyId = CategoryDictionaryConstants.IdWeekdayDescriptors;

		public const string CalendarDayDayOfYearPropertyId = CalendarDayConstants.IdDayOfYear;
		public const string CalendarDayDatePropertyId = CalendarDayConstants.IdDate;
		public const string CalendarDayTypePropertyId = CalendarDayConstants.IdDayKindInternal;
		public const string CalendarDayLeaveTypeIdPropertyId = CalendarDayConstants.IdLeaveTypeId;
		public const string CalendarDayLeaveCommentPropertyId = CalendarDayConstants.IdLeaveComment;
		public const string CalendarDayPublicHolidayNamePropertyId = CalendarDayConstants.IdHolidayNames;
		public const string CalendarDayPublicHolidayDescriptionPropertyId = CalendarDayConstants.IdHolidayDescriptions;
		public const string CalendarDayFlagPropertyId = CalendarDayConstants.IdFlags;
		public const string CalendarDayAnnualLeaveYearPropertyId = CalendarDayConstants.IdAnnualLeaveYear;
		public const string CalendarDayCommentPropertyId = CalendarDayConstants.IdComment;
		public const string CalendarDayPublicHolidayTimeUnitPropertyId = CalendarDayConstants.IdHolidayDurationUnit;
		public const string CalendarDayPublicHolidayTimePropertyId = CalendarDayConstants.IdHolidayDuration;
		public const string CalendarDayLeaveTimeUnitPropertyId = CalendarDayConstants.IdLeaveDayDurationUnit;
		public const string CalendarDayLeaveTimePropertyId = CalendarDayConstants.IdLeaveDayDuration;

		public const string DayViewSidePaneDescriptorOldAdminTipsFilePropertyId = DayViewSidePaneDescriptorConstants.IdModificationDateUtc;
		public const string DayViewSidePaneDescriptorPaneDescriptorsPropertyId = DayViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors;
		public const string DayViewSidePaneDescriptorVersionNumberPropertyId = DayViewSidePaneDescriptorConstants.IdVersionNumber;
		public const string DayViewSidePaneDescriptorProductCodePropertyId = DayViewSidePaneDescriptorConstants.IdProductCodeNumber;
	}
}
