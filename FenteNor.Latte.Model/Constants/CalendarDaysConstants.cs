/*
 * Holds the single Id and Name pair for the CalendarYear entry of the calendar-day collection.
 */
namespace FenteNor.Latte.Model.Constants
{
    public static class CalendarDaysConstants
    {
        public const string IdCalendarYear = "21BC8563-DB43-48CC-8F32-A67408E1DD9F";
        public const string NameCalendarYear = "CalendarYear";
    }
}
