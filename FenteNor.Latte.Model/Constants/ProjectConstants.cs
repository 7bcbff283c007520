#region File Information
// -----------------------------------
// FileName: ProjectConstants.cs
// CreatedOn: 19 Jul 2011 
// -----------------------------------
#endregion



namespace FenteNor.Latte.Model.Constants
{
    /// <summary>
    /// Constants used on Project Entities.
    /// </summary>
    public static class ProjectConstants
    {
        /// <summary>
        /// Id constants are fixed GUID-formatted strings; being const, they are copied into calling
        /// assemblies at compile time, so changing one requires rebuilding those callers.
        /// </summary>
        public const string IdCostCenter = "77EA803F-73F4-473A-8B00-20E39B4D1F72";
        public const string IdHourlyRate = "9A92D84F-65C6-498E-AA4E-8401D2408AB1";
        public const string IdHourlyRateId = "CCC78BAF-238A-4EF7-A919-D2F79DF02A4F";
        public const string IdHourlyRateDisplayText = "BC9AC158-5A5F-4C0D-860D-511589D59E1B";

        /// <summary>
        /// Name constants are plain literals matching property names, so renaming a property does
        /// not update them and they must be edited by hand.
        /// </summary>
        public const string NameCostCenter = "CostCenter";
        public const string NameHourlyRate = "HourlyRate";
        public const string NameHourlyRateId = "HourlyRateId";
        public const string NameHourlyRateDisplayText = "HourlyRateDisplayText";
    }
}
