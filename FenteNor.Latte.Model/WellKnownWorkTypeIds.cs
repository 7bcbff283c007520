/*
 * Gives each standard work type a fixed string identifier, so code can name a built-in type by
 * member instead of by its raw value. Every member here has a Normal and Focus image-key pair with
 * the same name prefix in WellKnownWorkTypeImageIds, and the two classes must be kept in step.
 */
namespace FenteNor.Latte.Model
{
    /// <summary>
    /// The values are strings of decimal digits, not integers. They are not consecutive, and no
    /// value is used twice, so a new member needs a value not already listed. As const fields they
    /// are copied into each calling assembly at compile time, so a changed value only reaches that
    /// assembly after it is rebuilt.
    /// </summary>
    public static class WellKnownWorkTypeIds
    {
        public const string AnnualLeave = "58";
        public const string Break = "40";
        public const string Flexitime = "61";
        /// <summary>
        /// Open is the only member whose value is "0"; every other value is a positive number.
        /// </summary>
        public const string Open = "0";
        public const string PlannedBreak = "57";
        public const string SickLeave = "59";
        public const string SpecialLeave = "60";
        public const string AppraisalInterview = "55";
        public const string Chat = "52";
        public const string Conference = "38";
        public const string CostAndEffortEstimation = "4";
        public const string CustomerCare = "19";
        public const string Debugging = "43";
        public const string Demo = "23";
        public const string DemoPreparation = "24";
        public const string DepartmentMeeting = "20";
        public const string Design = "1";
        public const string Development = "3";
        public const string Documentation = "8";
        public const string Drink = "33";
        public const string Email = "25";
        public const string Evaluation = "2";
        public const string Fair = "37";
        public const string HappyHour = "53";
        public const string Installation = "29";
        public const string Integration = "49";
        public const string JobInterview = "47";
        public const string LunchBreak = "39";
        public const string Move = "48";
        public const string Organization = "50";
        public const string ProcessImprovement = "35";
        public const string ProjectManagement = "42";
        public const string Review = "12";
        public const string Search = "31";
        public const string StaffMeeting = "22";
        public const string Support = "18";
        public const string SurfingBusiness = "44";
        public const string SurfingPrivate = "45";
        public const string TeamMeeting = "51";
        public const string TechnicalMeeting = "21";
        public const string TechnicalProblem = "30";
        public const string Test = "14";
        public const string TestPlan = "13";
        public const string TimeTracking = "26";
        public const string Toilet = "32";
        public const string Training = "34";
        public const string Travel = "56";
        public const string Workshop = "46";
    }
}
