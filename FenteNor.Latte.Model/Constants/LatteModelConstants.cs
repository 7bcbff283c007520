/*
 * Keys the top-level parts of the whole model: user preferences, the shared and user category
 * dictionaries, activity days, calendar days, the side-pane descriptor and the draft-item
 * repository. It also keys the model itself and holds message keys for references to unknown
 * items. Each Id has a Name partner whose value equals the member suffix.
 */
namespace FenteNor.Latte.Model.Constants
{
    public static class LatteModelConstants
    {
        public const string IdUserPreferences = "1571F536-08ED-4536-9DD2-78097500C849";
        /// <summary>
        /// CategoryDictionary and UserCategoryDictionary are separate entries, and
        /// IsSharedCategoryDictionary is a third key beside them.
        /// </summary>
        public const string IdCategoryDictionary = "EB1F7C27-D3BE-4476-AB84-014AC87459B7";
        public const string IdUserCategoryDictionary = "F3BE3B0D-1C4F-4735-ACB6-4893691D5440";
        public const string IdActivityDays = "87767E57-C5DD-4809-B86B-036488713195";
        public const string IdCalendarDays = "9010E4A5-0073-427E-B1F3-69D3CF8D4AC9";
        public const string IdDayViewSidePaneDescriptor = "68D7D7A9-E846-4BF0-81A8-37582CA9EEEB";
        public const string IdIsSharedCategoryDictionary = "8F0843DF-75B4-4BD8-9E4A-B8FD20152BD2";
        public const string IdDraftItemRepository = "C8FF8C22-CBAC-4A1C-9A31-AF59A940E288";

        public const string NameUserPreferences = "UserPreferences";
        public const string NameCategoryDictionary = "CategoryDictionary";
        public const string NameUserCategoryDictionary = "UserCategoryDictionary";
        public const string NameActivityDays = "ActivityDays";
        public const string NameCalendarDays = "CalendarDays";
        public const string NameDayViewSidePaneDescriptor = "DayViewSidePaneDescriptor";
        public const string NameIsSharedCategoryDictionary = "IsSharedCategoryDictionary";
        public const string NameDraftItemRepository = "DraftItemRepository";

        /// <summary>
        /// IdLatteModel and NameLatteModel key the model as a whole, separately from the parts
        /// above.
        /// </summary>
        public const string IdLatteModel = "CF8984DB-114F-4F13-8A64-FA8A1C58FA80";
        public const string NameLatteModel = "LatteModel";

        /// <summary>
        /// There is one error key per kind of referenced item: work type, project, person,
        /// collaboration type, hourly rate and leave type. ErrorUnknownPerson has the same text as
        /// in ActivityConstants and PersonIdConstants, so any comparison of the strings treats all
        /// three as one value.
        /// </summary>
        public const string ErrorUnknownWorkType = "ErrorUnknownWorkType";
        public const string ErrorUnknownProject = "ErrorUnknownProject";
        public const string ErrorUnknownPerson = "ErrorUnknownPerson";
        public const string ErrorUnknownCollaborationType = "ErrorUnknownCollaborationType";
        public const string ErrorUnknownHourlyRate = "ErrorUnknownHourlyRate";
        public const string ErrorUnknownLeaveType = "ErrorUnknownLeaveType";
    }
}
