/*
 * Holds identifier and name strings for the members of ISyncPartnerData: one pair for each of the
 * eight per-kind sync item collections, the from and till sync dates and the version number. It
 * also fixes a default partner id and the list of Latte item kinds the collections cover.
 */
namespace FenteNor.Sync.Model.Constants
{
    using FenteNor.Latte.Model;

    public static class SyncPartnerDataConstants
    {
        public const string IdWorkTypeSyncItems = "5D00C995-3288-4A96-A7D3-8FB47E3128EF";

        public const string IdProjectSyncItems = "82A66C8B-01B7-46F3-9847-DC930DE3E51B";

        public const string IdCollaborationTypeSyncItems = "FDF255F4-BE74-4B6D-8E4F-E35A81D81D4A";

        public const string IdPersonSyncItems = "8AB903C0-5AA5-4468-9A0E-BB617414DE9C";

        public const string IdLeaveTypeSyncItems = "F48427C4-ED56-4AD7-8DDC-128BA1F8D8A2";

        public const string IdHourlyRateSyncItems = "A87654F9-8D5E-4E9C-9D93-22792EACC7CA";

        public const string IdFavoriteActivityGroupSyncItems = "A6E9C6BF-CB25-4E2C-988A-048E5173CEC4";

        public const string IdActivityDaySyncItems = "0E1E8292-8F68-4E04-8E2D-C12D03763DB2";

        /// <summary>
        /// The from and till pairs match FromSyncDate and TillSyncDate, which bound the date range
        /// of the partner data.
        /// </summary>
        public const string IdFromSyncDate = "16664FAF-AE4C-4A1D-929E-0BB25DF5ADD7";

        public const string IdTillSyncDate = "22261E3C-F439-4985-8805-365D162298E8";

        public const string IdVersionNumber = "3A313D6D-A3F4-474F-86FC-244B43D5E99F";

        public const string NameWorkTypeSyncItems = "WorkTypeSyncItems";

        public const string NameProjectSyncItems = "ProjectSyncItems";

        public const string NameCollaborationTypeSyncItems = "CollaborationTypeSyncItems";

        public const string NamePersonSyncItems = "PersonSyncItems";

        public const string NameLeaveTypeSyncItems = "LeaveTypeSyncItems";

        public const string NameHourlyRateSyncItems = "HourlyRateSyncItems";

        public const string NameFavoriteActivityGroupSyncItems = "FavoriteActivityGroupSyncItems";

        public const string NameActivityDaySyncItems = "ActivityDaySyncItems";

        public const string NameFromSyncDate = "FromSyncDate";

        public const string NameTillSyncDate = "TillSyncDate";

        public const string NameVersionNumber = "VersionNumber";

        /// <summary>
        /// A fixed partner id of the same kind as the partnerId strings the client and server
        /// models take.
        /// </summary>
        public const string DefaultPartnerId = "Default";

        /// <summary>
        /// Eight kinds, one per collection above; ActivityDay comes before FavoriteActivityGroup
        /// here, the reverse of the field order, so code looping over this array meets them in this
        /// order.
        /// </summary>
        public static readonly LatteItemKind[] SyncItemKinds = 
        {
            LatteItemKind.WorkType,
            LatteItemKind.Project,
            LatteItemKind.CollaborationType,
            LatteItemKind.Person,
            LatteItemKind.LeaveType,
            LatteItemKind.HourlyRate,
            LatteItemKind.ActivityDay,
            LatteItemKind.FavoriteActivityGroup
        };
    }
}
