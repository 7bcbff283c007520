/*
 * Keys the properties of a calendar day: its day of year and date, its kind, comments, leave data,
 * holiday names and descriptions, durations and flags. Each Id member has a Name partner with the
 * same suffix, and the Id values are GUID-formatted strings. Four of the duration properties exist
 * twice, once with an Internal suffix and once without, and every form has its own keys.
 */
using System;

namespace FenteNor.Latte.Model.Constants
{
    public static class CalendarDayConstants
    {
        public const string IdDayOfYear = "DB73C599-41A6-4251-AAAA-14FF5C1DCD2D";
        /// <summary>
        /// DayKindInternal is the only Internal key here with no plain counterpart in this class.
        /// </summary>
        public const string IdDayKindInternal = "E22F26EF-FB5C-4A65-BB52-F115079C6E3D";
        public const string IdComment = "7FCD5E62-16E7-4505-ADB4-77D3AB0EF005";
        public const string IdLeaveTypeId = "B9CD213C-C5D2-423A-B168-24498C29E0C0";
        public const string IdLeaveComment = "F8179663-EED3-4FE6-92B7-FA00B9B84803";
        public const string IdHolidayNames = "689536A6-6712-46BA-BB2E-D6E505A3BB00";
        public const string IdHolidayDescriptions = "4866D195-216B-446B-B66C-8AA12C6B5C5B";
        public const string IdAnnualLeaveYear = "0EE7FB02-4543-4CE4-88D9-97DAB65451D9";
        /// <summary>
        /// Holiday and leave-day durations each have a unit key and a value key, in an Internal and
        /// a plain form. That gives eight duration keys in the Id group: four Internal ones here
        /// and four plain ones below.
        /// </summary>
        public const string IdHolidayDurationUnitInternal = "8B73924F-6B86-42F8-B9EA-3FDFFEFF3E55";
        public const string IdHolidayDurationInternal = "55D6CBC2-1616-48ED-BF21-7CC77C1AC9F4";
        public const string IdLeaveDayDurationUnitInternal = "3AFAE581-FBAE-4750-AF01-9FC1DCE27E6A";
        public const string IdLeaveDayDurationInternal = "B8172AD1-8231-4411-87DA-C758B6C7F7DE";
        /// <summary>
        /// IsHoliday and IsLeaveDay are keyed separately from the holiday and leave fields above,
        /// so each of the two switches has its own entry.
        /// </summary>
        public const string IdIsHoliday = "1934D35C-1884-42EE-8DE9-BBA70DE48441";
        public const string IdIsLeaveDay = "C7FD9671-5D10-42E7-8514-17AA8DBDCBD7";
        public const string IdHolidayDurationUnit = "DF7F8029-6EEE-4CA5-8049-1DA84BD39B1C";
        public const string IdHolidayDuration = "868FED98-4330-499D-82A6-9DBEDC0C6E3B";
        public const string IdLeaveDayDurationUnit = "6361B6C7-A760-4E5F-B0F9-78E92D13D368";
        public const string IdLeaveDayDuration = "F51D5595-7216-4851-AFB4-EFE060D9A52E";
        /// <summary>
        /// Flags, Flag1 and Flag2 have the same names as in ActivityConstants but different Id
        /// values, so the flag keys of the two classes do not collide when looked up by Id.
        /// </summary>
        public const string IdFlags = "81483CBF-BB72-47AB-9D68-4F1847818E9C";
        public const string IdFlag1 = "A4F44322-03DB-4888-BE8A-674F3B3916E8";
        public const string IdFlag2 = "E7487F1A-C2DA-403E-8059-7CC50B15B7C1";
        /// <summary>
        /// IdDate differs from ActivityDayConstants.IdDate although both Name values are Date, so
        /// the Id key of a date depends on which class it belongs to.
        /// </summary>
        public const string IdDate = "3994C84C-6043-4FE5-B7AE-42C6B2A28E1D";

        public const string NameDayOfYear = "DayOfYear";
        public const string NameDayKindInternal = "DayKindInternal";
        public const string NameComment = "Comment";
        public const string NameLeaveTypeId = "LeaveTypeId";
        public const string NameLeaveComment = "LeaveComment";
        public const string NameHolidayNames = "HolidayNames";
        public const string NameHolidayDescriptions = "HolidayDescriptions";
        public const string NameAnnualLeaveYear = "AnnualLeaveYear";
        public const string NameHolidayDurationUnitInternal = "HolidayDurationUnitInternal";
        public const string NameHolidayDurationInternal = "HolidayDurationInternal";
        public const string NameLeaveDayDurationUnitInternal = "LeaveDayDurationUnitInternal";
        public const string NameLeaveDayDurationInternal = "DayLeaveDurationInternal";
        public const string NameIsHoliday = "IsHoliday";
        public const string NameIsLeaveDay = "IsLeaveDay";
        public const string NameHolidayDurationUnit = "HolidayDurationUnit";
        public const string NameHolidayDuration = "HolidayDuration";
        public const string NameLeaveDayDurationUnit = "LeaveDayDurationUnit";
        public const string NameLeaveDayDuration = "LeaveDayDuration";
        public const string NameFlags = "Flags";
        public const string NameFlag1 = "Flag1";
        public const string NameFlag2 = "Flag2";
        public const string NameDate = "Date";
    }
}
