/*
 * Holds the fixed keys for the properties of an activity in three groups. The Id group holds
 * GUID-formatted strings, the Name group holds property names, and the last group holds message
 * keys for validation failures. Id and Name members that share a suffix, such as IdWorkType and
 * NameWorkType, belong to the same property. Every value is const, so it is copied into callers
 * when they compile and reaches another assembly only after that assembly is rebuilt.
 */
using System;

namespace FenteNor.Latte.Model.Constants
{
    public static class ActivityConstants
    {
        /// <summary>
        /// Each Id value is distinct within this class. Any data keyed by one of these strings
        /// stops matching if the value is edited.
        /// </summary>
        public const string IdModificationDateUtc = "97DE9799-730A-4EB5-84F7-6DE8E5BE0DD2";
        public const string IdTitle = "E5B37CAB-A4C3-4528-BD3E-24C11183D050";
        public const string IdComment = "5ABD35F2-B132-44E3-9D7B-8C1F093EEF0D";
        public const string IdStartTime = "93CEC9C6-9572-44FB-95AA-10E6545AA07F";
        public const string IdEndTime = "D4CFEF42-4F66-4EE1-AF7E-64E9CA9CB429";
        public const string IdDuration = "A151706F-A47F-4E6F-B2CF-97B18C7D96C5";
        public const string IdDurationDisplayText = "66F005A8-2C11-49A1-AC65-70F833D9AE9A";
        /// <summary>
        /// Project, work type and collaboration type each get three keys: one for the identifier,
        /// one for the item and one for the display text. Each of the three can therefore be
        /// addressed on its own.
        /// </summary>
        public const string IdProjectId = "99D4112A-AA0A-433C-B768-00FECA0DD6D0";
        public const string IdProject = "CAFF46B2-0DEE-4750-85A0-856AC1490497";
        public const string IdProjectDisplayText = "E2EA47C5-EB1D-49D4-B5B9-C3FA78408158";
        public const string IdWorkTypeId = "D70A5ACC-F9F1-4D0C-9A92-EC1B80913124";
        public const string IdWorkType = "AD416A54-7592-4A7E-A9B5-F0358B1429BE";
        public const string IdWorkTypeDisplayText = "186BC501-71E1-4262-9C58-8E06516C1532";
        public const string IdCollaborationTypeId = "E8A03086-04B5-40F1-A619-A9D937588637";
        public const string IdCollaborationType = "991EE354-B42D-4DC3-99BE-8C9139F85AE6";
        public const string IdCollaborationTypeDisplayText = "F051BCA3-4A9E-4CAA-A7A3-45896A1C96AF";
        /// <summary>
        /// Persons have a key for the identifiers and a key for the display text, but no key for a
        /// single person item.
        /// </summary>
        public const string IdPersonIds = "22C3989B-5D68-441B-86D4-AC6B84F29785";
        public const string IdPersonsDisplayText = "AF348313-9C87-42FC-8639-5876C7F2CE3B";
        public const string IdFlags = "283DABAD-257B-4AE3-9104-D2E1B8ABC29D";
        public const string IdFlag1 = "B051D801-7B9B-4736-A4F3-2C739CA17B3A";
        public const string IdFlag2 = "272EF16D-0705-4439-82EC-4505BB637B9B";
        public const string IdHasNewDay = "8F7E4D95-3E81-43D8-9918-EE48D61D947E";

        public const string NameModificationDateUtc = "CreationDate";
        public const string NameTitle = "Title";
        public const string NameComment = "Comment";
        public const string NameStartTime = "StartTime";
        /// <summary>
        /// StartTimeDisplayText and EndTimeDisplayText have names but no Id partner, so the Name
        /// group has 24 members against 22 in the Id group.
        /// </summary>
        public const string NameStartTimeDisplayText = "StartTimeDisplayText";
        public const string NameEndTime = "EndTime";
        public const string NameEndTimeDisplayText = "EndTimeDisplayText";
        public const string NameDuration = "Duration";
        public const string NameDurationDisplayText = "DurationDisplayText";
        public const string NameProjectId = "ProjectId";
        public const string NameProject = "Project";
        public const string NameProjectDisplayText = "ProjectDisplayText";
        public const string NameWorkTypeId = "WorkTypeId";
        public const string NameWorkType = "WorkType";
        public const string NameWorkTypeDisplayText = "WorkTypeDisplayText";
        public const string NameCollaborationTypeId = "CollaborationTypeId";
        public const string NameCollaborationType = "CollaborationType";
        public const string NameCollaborationTypeDisplayText = "CollaborationTypeDisplayText";
        public const string NamePersonIds = "PersonIds";
        public const string NamePersonsDisplayText = "PersonsDisplayText";
        public const string NameFlags = "Flags";
        public const string NameFlag1 = "Flag1";
        public const string NameFlag2 = "Flag2";
        public const string NameHasNewDay = "HasNewDay";

        /// <summary>
        /// Each error key equals its own member name. ErrorUnknownPerson has the same text as the
        /// members of that name in LatteModelConstants and PersonIdConstants, so the string alone
        /// does not show which class supplied it.
        /// </summary>
        public const string ErrorEndTimeLessThanStartTime = "ErrorEndTimeLessThanStartTime";
        public const string ErrorUnknownPerson = "ErrorUnknownPerson";
    }
}
