/*
 * Holds identifier and name strings for the five per-item sync properties of ISyncItem, plus a
 * lowest allowed value for its modification date.
 */
namespace FenteNor.Sync.Model.Constants
{
    using System;

    public static class SyncItemConstants
    {
        public const string IdChangeKind = "45824617-84E4-4381-B8D3-9474FBEC9A32";

        public const string IdSyncActionKind = "89BDDE72-B645-4AA5-9943-034EF62EF9EC";

        public const string IdIsOutOfSyncScope = "BA1BBB2A-A29E-468E-A31D-FA6542137EB7";

        public const string IdIsProcessed = "7C8BDCD2-00D3-42E5-9D1B-B098637E45ED";

        public const string IdModificationDateUtc = "002A3C28-93DC-4347-96CD-F7A765D15BA3";

        public const string NameChangeKind = "ChangeKind";

        public const string NameSyncActionKind = "SyncActionKind";

        public const string NameIsOutOfSyncScope = "IsOutOfSyncScope";

        public const string NameIsProcessed = "IsProcessed";

        public const string NameModificationDateUtc = "ModificationDateUtc";

        /// <summary>
        /// Declared static readonly because a DateTime cannot be a const; its Kind is Utc, in line
        /// with the UTC property it is named after.
        /// </summary>
        public static readonly DateTime MinModificationDateUtc = new DateTime(1999, 01, 01, 0, 0, 0, DateTimeKind.Utc);
    }
}
