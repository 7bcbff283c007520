/*
 * String constants for XML element and attribute names used in sync serialization, grouped by the
 * model part they belong to. Most come as singular and plural pairs, such as Project and Projects.
 * Being const, each value is copied into calling code when that code is compiled, so a change
 * reaches callers only after they are rebuilt. XML written under an old name will no longer match
 * the new one.
 */
using System;
namespace FenteNor.Sync.Model.Serialize
{
    public class SyncXmlSerializeConstants
    {
        // Common XML tag and attribute names
        public const String XmlNameId = "Id";
        public const String XmlNameModificationDateUtc = "ModificationDateUTC";
        /// <summary>
        /// The constant name and its value differ: the XML text is tipVersion, so a search for
        /// VersionInfo in saved files finds nothing.
        /// </summary>
        public const String XmlNameVersionInfo = "tipVersion";
        public const String XmlNameChangeKind = "ChangeKind";
        public const String XmlNameSyncActionKind = "SyncActionKind";
        public const String XmlNameIsOutOfSyncScope = "IsOutOfSyncScope";

        public const String XmlNameFavoriteActivity = "FavoriteActivity";
        public const String XmlNameFavoriteActivities = "FavoriteActivities";

        // Activity XML tag and attribute names
        public const String XmlNameActivity = "Activity";
        public const String XmlNameActivities = "Activities";

        // SyncClientPartnerData XML tag and attribute names
        public const String XmlNameMaxSyncDays = "MaxSyncDays";
        // Category XML tag and attribute names
        public const String XmlNameProject = "Project";
        public const String XmlNameProjects = "Projects";
        public const String XmlNameWorkType = "WorkType";
        public const String XmlNameWorkTypes = "WorkTypes";
        public const String XmlNameCollaborationType = "CollaborationType";
        public const String XmlNameCollaborationTypes = "CollaborationTypes";
        public const String XmlNamePerson = "Person";
        public const String XmlNamePersons = "Persons";
        public const String XmlNameLeaveType = "LeaveType";
        public const String XmlNameLeaveTypes = "LeaveTypes";
        public const String XmlNameHourlyRate = "HourlyRate";
        public const String XmlNameHourlyRates = "HourlyRates";

        // FavoriteActivityGroup tags and attribute names
        public const String XmlNameFavoriteActivityGroup = "FavoriteActivityGroup";
        public const String XmlNameFavoriteActivityGroups = "FavoriteActivityGroups";

        // ActivityDay XML tags and attribute names
        public const String XmlNameActivityDay = "ActivityDay";
        public const String XmlNameActivityDays = "ActivityDays";

        // Sync XML tags and attribute names
        public const String XmlNameSyncItem = "SyncItem";
        public const String XmlNameSyncItems = "SyncItems";

        // Model file XML tags and attribute names
        public const String XmlNameServerIpAddress = "ServerIpAddress";
        public const String XmlNameServerPortNumber = "ServerPortNumber";
        public const String XmlNameLastSyncTimeUtc = "LastSyncTimeUtc";
        public const String XmlNameSyncVisibleItemsOnly = "SyncVisibleItemsOnly";
        /// <summary>
        /// The value is ServerSettings, not Settings as the constant name suggests.
        /// </summary>
        public const String XmlNameSettings = "ServerSettings";
        public const String XmlNameWelraLinPartnerData = "WelraLinPartnerData";
        /// <summary>
        /// The value drops the Model suffix that the constant name carries.
        /// </summary>
        public const String XmlNameWelraLinServerModel = "WelraLinServer";
    }
}
