/*
 * Holds the single Id and Name pair for the Day entry of the activity-day collection.
 */
namespace FenteNor.Latte.Model.Constants
{
    public static class ActivityDaysConstants
    {
        public const string IdDay = "270DDA1A-635A-425D-B7F8-29F6A1F2E053";

        public const string NameDay = "Day";
    }
}
