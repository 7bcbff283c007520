/*
 * Keys the top-level collections of the category dictionary: projects, work types, collaboration
 * types, persons, leave types, hourly rates and weekday descriptors. It also keys a version number
 * and product-code entries. Each Id has a Name partner whose value equals the member suffix.
 */
namespace FenteNor.Latte.Model.Constants
{
    public static class CategoryDictionaryConstants
    {
        public const string IdProjects = "DAB20D31-F56C-4277-81E5-3F72783F093F";
        public const string IdWorkTypes = "6078775E-FF5D-4CD6-8FC1-DD28170ECCEB";
        public const string IdCollaborationTypes = "56321013-C168-49B0-9254-1F1DCC225CA3";
        public const string IdPersons = "63CA78DF-DF12-4726-8CDD-F2A430F3B18F";
        public const string IdLeaveTypes = "D5BAA33D-E943-4279-9BEF-AC1F35D0AE05";
        public const string IdHourlyRates = "09F257A3-715A-470E-901C-13E1132D13A2";
        public const string IdWeekdayDescriptors = "C4F498E3-D7EA-4EDF-A5DB-AF4FE1D309FE";
        /// <summary>
        /// VersionNumber, ProductCodeNumber and ProductCode recur with the same Name values in
        /// DayViewSidePaneDescriptorConstants and FavoriteActivityListConstants. Each of those
        /// classes has its own Id values for them, so the three sets stay apart when looked up by
        /// Id.
        /// </summary>
        public const string IdVersionNumber = "0D7B5EEC-8416-49E1-A767-67C378A367CF";
        public const string IdProductCodeNumber = "E02B654B-4476-4FAB-8910-A2752FD3D6AF";
        public const string IdProductCode = "76303BDF-FEF4-4BEC-B9DE-87BC62004FFE";

        public const string NameProjects = "Projects";
        public const string NameWorkTypes = "WorkTypes";
        public const string NameCollaborationTypes = "CollaborationTypes";
        public const string NamePersons = "Persons";
        public const string NameLeaveTypes = "LeaveTypes";
        public const string NameHourlyRates = "HourlyRates";
        public const string NameWeekdayDescriptors = "WeekdayDescriptors";
        public const string NameVersionNumber = "VersionNumber";
        public const string NameProductCodeNumber = "ProductCodeNumber";
        public const string NameProductCode = "ProductCode";
    }
}
