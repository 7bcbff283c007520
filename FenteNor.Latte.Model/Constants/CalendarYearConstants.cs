/*
 * Keys the Year, CalendarYearDays and VersionNumber properties of a calendar year, each Id with a
 * Name partner. NameVersionNumber has the same text as in ActivityDayConstants, while the Id
 * values differ.
 */
namespace FenteNor.Latte.Model.Constants
{
    public static class CalendarYearConstants
    {
        public const string IdYear = "DBB78DA4-8F8C-46E8-9981-DD66CEBBA6AF";
        public const string IdCalendarYearDays = "19283A3F-5E5E-46C3-B910-7EB30C555C08";
        public const string IdVersionNumber = "5A0D92F6-3A9E-406D-A704-6A26CAE41DEA";

        public const string NameYear = "Year";
        public const string NameCalendarYearDays = "CalendarYearDays";
        public const string NameVersionNumber = "VersionNumber";
    }
}
