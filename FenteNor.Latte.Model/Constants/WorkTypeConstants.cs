#region File Information
// -----------------------------------
// FileName: WorkTypeConstants.cs
// CreatedOn: 20 Jul 2011 
// -----------------------------------
#endregion


namespace FenteNor.Latte.Model.Constants
{
    /// <summary>
    /// Constants used on WorkType Entities.
    /// </summary>
    public static class WorkTypeConstants
    {
        /// <summary>
        /// Five properties each get a fixed GUID-formatted Id here and a Name string below, in the
        /// same order.
        /// </summary>
        public const string IdIsChargeable = "F058B000-F241-4465-A124-EDCAD9205853";
        public const string IdNormalImageId = "CD514797-6659-4A27-8E4C-CF778B158BC3";
        public const string IdFocusImageId = "2AB8D7A7-4AA4-47BB-8E60-98B0A0A1B0ED";
        public const string IdImageSourceType = "85930470-22AB-414D-8FC7-C1CE8AEDD26C";
        public const string IdIsSoloEffortHint = "30035440-3EE0-4473-A2E8-F6D10C782120";

        /// <summary>
        /// Name values are plain literals equal to property names, so a property rename must be
        /// copied here by hand; being const, any edit also needs dependent assemblies rebuilt.
        /// </summary>
        public const string NameIsChargeable = "IsChargeable";
        public const string NameNormalImageId = "NormalImageId";
        public const string NameFocusImageId = "FocusImageId";
        public const string NameImageSourceType = "ImageSourceType";
        public const string NameIsSoloEffortHint = "IsSoloEffortHint";
    }
}
