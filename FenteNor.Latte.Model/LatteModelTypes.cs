/*
 * Defines the shared vocabulary of the Latte model. It has enumerations for tri-state flags, item
 * kinds, time adjustment, day duration units, weekdays, product codes and side pane settings, and
 * static classes of fixed Id strings for built-in entries. It also declares the
 * IDraftItemRepository and ILatteModel interfaces, whose collections are typed by those kinds.
 * Each LatteItemKind member is a single bit from 1 to 1024, so kinds combine with | and are tested
 * with &; All is 1024 | 1023 = 2047. For example, WorkType | Project is 4 | 8 = 12, and a Person
 * item gives 16 & 12 = 0, so it is filtered out.
 */
using System;
using System.Collections.Generic;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model
{
	/// <summary>
	/// The <b>NamespaceDoc</b> class provides the documentation comments for the
	/// <b>FenteNor.Latte.Model</b> namespace.
	/// </summary>
	class NamespaceDoc
	{
	}

	/// <summary>
	/// The <b>LatteFlagState</b> enumeration specifies the legal values of
	/// the <b>Flag1/Flag2</b> properties of an activity or day.<br/>
	/// </summary>
	/// <example>
	/// Activity to be billed to customer with up-front payment:
	/// <code>
	/// MyActivity.Flag1 = LatteFlagState.True; // "Is Chargeable" should be YES
	/// MyActivity.Flag2 = LatteFlagState.True; // "Is Payable" should be YES
	/// </code>
	///
	/// Activity not to be billed to customer:
	/// <code>
	/// MyActivity.Flag1 = LatteFlagState.False; // "Is Chargeable" should be NO
	/// MyActivity.Flag2 = LatteFlagState.False; // "Is Payable" should be NO
	/// </code>
	///
	/// Activity to be billed to customer with deferred payment:
	/// <code>
	/// MyActivity.Flag1 = LatteFlagState.True; // "Is Chargeable" should be YES
	/// MyActivity.Flag2 = LatteFlagState.False; // "Is Payable" should be NO
	/// </code>
	///
	/// Activity to be billed to customer, but the customer is not going to pay at all:
	/// <code>
	/// MyActivity.Flag1 = LatteFlagState.True; // "Is Chargeable" should be YES
	/// MyActivity.Flag2 = LatteFlagState.Unspecified; // "Is Payable" should be neither YES nor NO
	/// </code>
	/// </example>
	public enum LatteFlagState
	{
		/// <summary>
		/// A value of type <b>LatteFlagState</b> which indicates
		/// that the <i>Boolean</i> property to which it applies is not specified.<br/>
		/// </summary>
		Unspecified = 0,

		/// <summary>
		/// A value of type <b>LatteFlagState</b> which indicates
		/// that the <i>Boolean</i> property to which it applies has the value "No" or "False".
		/// </summary>
		False = 1,

		/// <summary>
		/// A value of type <b>LatteFlagState</b> which indicates
		/// that the <i>Boolean</i> property to which it applies has the value "Yes" or "True".
		/// </summary>
		True = 2,
	}

	/// <summary>
	/// The <b>LatteItemKind</b> enumeration specifies the legal values of
	/// the <b>ItemKind</b> property of each item in the <b>userdata</b> and
	/// <b>srvprofs*.dat</b> repositories.<br/>
	/// </summary>
	/// <example>
	/// <code>
	/// LatteItemKind.Unspecified;
	/// LatteItemKind.WorkType;
	/// LatteItemKind.Project;
	/// LatteItemKind.Person;
	/// LatteItemKind.CollaborationType;
	/// LatteItemKind.LeaveType;
	/// LatteItemKind.HourlyRate;
	/// LatteItemKind.HourlyRateException;
	/// LatteItemKind.All;
	/// </code>
	/// </example>
	[Flags]
	public enum LatteItemKind
	{
		/// <summary>
		/// A value of type <b>LatteItemKind</b> which indicates
		/// that the item kind is not specified or unknown.<br/>
		/// This value always equals <code>0</code>.
		/// </summary>
		Unspecified                  		=                                   0,

		/// <summary>
		/// A value of type <b>LatteItemKind</b> which indicates that the item kind is <b>IActivity</b>.<br/>
		/// This value always equals <code>1</code>.
		/// </summary>
		Activity                     		=                                   1,

		/// <summary>
		/// A value of type <b>LatteItemKind</b> which indicates that the item kind is <b>IFavoriteActivity</b>.<br/>
		/// This value always equals <code>2</code>.
		/// </summary>
		FavoriteActivity             		=                                   2,

		/// <summary>
		/// A value of type <b>LatteItemKind</b> which indicates that the item kind is <b>IWorkType</b>.<br/>
		/// This value always equals <code>4</code>.
		/// </summary>
		WorkType                     		=                                   4,

		/// <summary>
		/// A value of type <b>LatteItemKind</b> which indicates that the item kind is <b>IProject</b>.<br/>
		/// This value always equals <code>8</code>.
		/// </summary>
		Project                      		=                                   8,

		/// <summary>
		/// A value of type <b>LatteItemKind</b> which indicates that the item kind is <b>IPerson</b>.<br/>
		/// This value always equals <code>16</code>.
		/// </summary>
		Person                       		=                                  16,

		/// <summary>
		/// A value of type <b>LatteItemKind</b> which indicates that the item kind is <b>ICollaborationType</b>.<br/>
		/// This value always equals <code>32</code>.
		/// </summary>
		CollaborationType            		=                                  32,

		/// <summary>
		/// A value of type <b>LatteItemKind</b> which indicates that the item kind is <b>IHourlyRate</b>.<br/>
		/// This value always equals <code>64</code>.
		/// </summary>
		HourlyRate                   		=                                  64,

		/// <summary>
		/// A value of type <b>LatteItemKind</b> which indicates that the item kind is <b>IHourlyRateException</b>.<br/>
		/// This value always equals <code>128</code>.
		/// </summary>
		HourlyRateException          		=                                 128,

		/// <summary>
		/// A value of type <b>LatteItemKind</b> which indicates that the item kind is <b>ILeaveType</b>.<br/>
		/// This value always equals <code>256</code>.
		/// </summary>
		LeaveType                    		=                                 256,

		/// <summary>
		/// A value of type <b>LatteItemKind</b> which indicates that the item kind is <b>IActivityDay</b>.<br/>
		/// This value always equals <code>512</code>.
		/// </summary>
		ActivityDay               		    =                                 512,

		/// <summary>
		/// A value of type <b>LatteItemKind</b> which indicates that the item kind is a group of favorite activities.<br/>
		/// This value always equals <code>1024</code>.
		/// </summary>
		FavoriteActivityGroup        		=                                1024,

		/// <summary>
		/// A bit mask for all item kinds.<br/>
		/// This functionality can be used to check whether a certain item kind is supported,
		/// or to limit the filter to a specified set of one or more item kinds.
		/// <example>
		/// Activities of any kind:
		/// <code>
		/// LatteItemKind filter = LatteItemKind.All; // = LatteItemKind.Activity | LatteItemKind.FavoriteActivity | ... | LatteItemKind.FavoriteActivityGroup
		/// foreach (LatteItem item in userData.Items)
		/// {
		///     if ((item.ItemKind & filter) != 0)
		///     {
		///         Console.WriteLine(item.ItemKind + item.Name + ": " + item.Comment);
		///     }
		/// }
		/// </code>
		///
		/// Clipboard may only accept <b>IFavoriteActivity</b> items:
		/// <code>
		/// LatteItemKind acceptItemKind = LatteItemKind.FavoriteActivity;
		/// if ((acceptItemKind & LatteItemKind.FavoriteActivity) != 0)
		/// {
		///     Debug.WriteLine(" Clipboard supports FavoriteActivities");
		/// }
		/// </code>
		///
		/// Project/WorkType dialog may only display and return projects and work types:
		/// <code>
		/// LatteItemKind filter = LatteItemKind.WorkType | LatteItemKind.Project;
		/// foreach (LatteItem item in userData.Items)
		/// {
		///     if ((item.ItemKind & filter) != 0)
		///     {
		///         Console.WriteLine(item.ItemKind + item.Name + ": " + item.Comment);
		///     }
		/// }
		/// </code>
		/// </example>
		/// This value always equals <code>2047</code>.
		/// </summary>
		All                          		=					    1024 | 1023,

		// Names that the sync model uses for the same kinds
		Unknown = Unspecified,
		ActivityGroup = FavoriteActivityGroup,
		DayViewSidePane = FavoriteActivityGroup,

		// Names that the sync service uses for the six category kinds
		Color = WorkType,
		IconData = Project,
		Currency = CollaborationType,
		Folder = Person,
		Location = LeaveType,
		Smiley = HourlyRate,
	}

	/// <summary>
	/// The <b>TimeAdjustmentMode</b> enumeration specifies the legal values of
	/// the <b>IUserPreferences.TimeAdjustmentMode</b> property.
	/// </summary>
	public enum TimeAdjustmentMode
	{
		/// <summary>
		/// The time adjustment mode is not specified.
		/// </summary>
		Unspecified = 0,

		/// <summary>
		/// The previous activity is adjusted.
		/// </summary>
		AdjustPreviousActivity = 1,

		/// <summary>
		/// The next activity is adjusted.
		/// </summary>
		AdjustNextActivity = 2,

		/// <summary>
		/// No activity is adjusted.
		/// </summary>
		Off = 3
	}

	/// <summary>
	/// The <b>TipDayDurationUnit</b> enumeration specifies the unit of
	/// the holiday and leave day durations of an <b>ICalendarDay</b>.
	/// </summary>
	public enum TipDayDurationUnit
	{
		/// <summary>
		/// The unit is not specified.
		/// </summary>
		Unspecified = 0,

		/// <summary>
		/// The duration is given in minutes.
		/// </summary>
		Minutes = 1,

		/// <summary>
		/// The duration is given in percent.
		/// </summary>
		Percent = 2
	}

	/// <summary>
	/// The <b>TipDayOfWeek</b> enumeration specifies the days of the week,
	/// starting with <b>Monday</b>.
	/// </summary>
	public enum TipDayOfWeek
	{
		/// <summary>
		/// The day of the week is not specified.
		/// </summary>
		Unspecified = -1,

		/// <summary>
		/// Weekdays run from Monday = 0 to Sunday = 6, unlike System.DayOfWeek, where Sunday = 0
		/// and Monday = 1. The numbers relate as tip = (system + 6) % 7; for example, Wednesday 3
		/// becomes 2 and Sunday 0 becomes 6. Convert with TipDayOfWeekExtensions.FromDayOfWeek
		/// rather than a cast.
		/// </summary>
		Monday = 0,
		/// <summary>
		/// A TipDayOfWeek field that is never assigned holds 0, which is Monday, not Unspecified
		/// (-1). Set Unspecified explicitly wherever "no day" is meant.
		/// </summary>
		Tuesday = 1,
		Wednesday = 2,
		Thursday = 3,
		Friday = 4,
		/// <summary>
		/// Saturday (5) and Sunday (6) are the two highest values, so day &gt;=
		/// TipDayOfWeek.Saturday selects exactly the weekend. Unspecified (-1) also fails that
		/// test.
		/// </summary>
		Saturday = 5,
		/// <summary>
		/// A loop over the whole week runs from Monday (0) to Sunday (6) inclusive, which is seven
		/// values, matching the TipDayOfWeek argument of GetWeekdayDescriptor and GetWeekdayName.
		/// </summary>
		Sunday = 6
	}

	/// <summary>
	/// The <b>TipProductCode</b> enumeration specifies the product
	/// which has created a piece of information.
	/// </summary>
	public enum TipProductCode
	{
		/// <summary>
		/// The product is not specified.
		/// </summary>
		Unspecified = 0,

		/// <summary>
		/// Product codes start at 1, and 0 is Unspecified, so a zero value reads as no product
		/// rather than as FenteNorForWindows.
		/// </summary>
		FenteNorForWindows = 1,
		FenteNorForWindowsAndPocketPC = 2,
		FenteNorForUSBDrives = 3,
		FenteNorForPocketPC = 4,
		FenteNorForWindowsFE = 5,
		FenteNorForWindowsPhone = 6,
		FenteNorSyncForWindows = 7,
		/// <summary>
		/// Custom is the highest named value, 8. An integer above 8 cast to TipProductCode still
		/// compiles and runs but matches no named member, so a switch over product codes should
		/// keep a default branch.
		/// </summary>
		Custom = 8,

		// Name that the sync service uses for the FE edition
		TipAppWinFE = FenteNorForWindowsFE
	}

	/// <summary>
	/// The <b>WellKnownLeaveTypeIds</b> class provides the values of
	/// the <b>Id</b> property of the built-in <b>ILeaveType</b> items in the *.dat files.
	/// </summary>
	/// <example>
	/// <code>
	/// String id = WellKnownLeaveTypeIds.AnnualLeave;
	/// String id = WellKnownLeaveTypeIds.SickLeave;
	/// String id = WellKnownLeaveTypeIds.SpecialLeave;
	/// String id = WellKnownLeaveTypeIds.Flexitime;
	/// </code>
	/// </example>
	public static class WellKnownLeaveTypeIds
	{
		/// <summary>
		/// <b>Annual Leave</b>.<br/>
		/// This value always equals "<code>0</code>".
		/// </summary>
		public const string AnnualLeave                              = "0"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Sick Leave</b>.<br/>
		/// This value always equals "<code>1</code>".
		/// </summary>
		public const string SickLeave                                = "1"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Special Leave</b>.<br/>
		/// This value always equals "<code>2</code>".
		/// </summary>
		public const string SpecialLeave                             = "2"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Flexitime</b>.<br/>
		/// This value always equals "<code>3</code>".
		/// </summary>
		public const string Flexitime                                = "3"; // NEVER CHANGE THIS !!!
	}

	/// <summary>
	/// The <b>WellKnownFavoriteActivityIds</b> class provides the values of
	/// the <b>Id</b> property of the built-in <b>IFavoriteActivity</b> items in the *.dat files.
	/// </summary>
	/// <example>
	/// <code>
	/// String id = WellKnownFavoriteActivityIds.Design;
	/// String id = WellKnownFavoriteActivityIds.Development;
	/// String id = WellKnownFavoriteActivityIds.Documentation;
	/// String id = WellKnownFavoriteActivityIds.Test;
	/// String id = WellKnownFavoriteActivityIds.Debugging;
	/// String id = WellKnownFavoriteActivityIds.LunchBreak;
	/// String id = WellKnownFavoriteActivityIds.Email;
	/// String id = WellKnownFavoriteActivityIds.DesignMeeting;
	/// String id = WellKnownFavoriteActivityIds.ProjectMeeting;
	/// String id = WellKnownFavoriteActivityIds.DepartmentMeeting;
	/// String id = WellKnownFavoriteActivityIds.Break;
	/// </code>
	/// </example>
	public static class WellKnownFavoriteActivityIds
	{
		/// <summary>
		/// <b>Design</b>.<br/>
		/// This value always equals "<code>953A371B-FE52-4DDF-8E45-D28D0F283655</code>".
		/// </summary>
		public const string Design                                   = "953A371B-FE52-4DDF-8E45-D28D0F283655"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Development</b>.<br/>
		/// This value always equals "<code>3C45740C-9611-47D4-B76F-DF259982DCB7</code>".
		/// </summary>
		public const string Development                              = "3C45740C-9611-47D4-B76F-DF259982DCB7"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Documentation</b>.<br/>
		/// This value always equals "<code>2A73623D-36F9-4BEF-9930-92B04095C0CF</code>".
		/// </summary>
		public const string Documentation                            = "2A73623D-36F9-4BEF-9930-92B04095C0CF"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Test</b>.<br/>
		/// This value always equals "<code>4144A2ED-FEAB-4F9C-B340-3A3CFFB36A9E</code>".
		/// </summary>
		public const string Test                                     = "4144A2ED-FEAB-4F9C-B340-3A3CFFB36A9E"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Debugging</b>.<br/>
		/// This value always equals "<code>DF0D42AE-BD09-4E38-9B7D-9BC77DC408F5</code>".
		/// </summary>
		public const string Debugging                                = "DF0D42AE-BD09-4E38-9B7D-9BC77DC408F5"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Lunch Break</b>.<br/>
		/// This value always equals "<code>B731B24C-8C61-4CA2-9BEB-FCF223106A97</code>".
		/// </summary>
		public const string LunchBreak                               = "B731B24C-8C61-4CA2-9BEB-FCF223106A97"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Email</b>.<br/>
		/// This value always equals "<code>A4C71E9C-9E9C-44D0-8AD2-27C6D34931B7</code>".
		/// </summary>
		public const string Email                                    = "A4C71E9C-9E9C-44D0-8AD2-27C6D34931B7"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Design Meeting</b>.<br/>
		/// This value always equals "<code>455C913A-9AF4-4DA2-AD55-02F99CA6C705</code>".
		/// </summary>
		public const string DesignMeeting                            = "455C913A-9AF4-4DA2-AD55-02F99CA6C705"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Project Meeting</b>.<br/>
		/// This value always equals "<code>F7EE2C9C-1849-40BD-8AAC-7AFED0AA1C89</code>".
		/// </summary>
		public const string ProjectMeeting                           = "F7EE2C9C-1849-40BD-8AAC-7AFED0AA1C89"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Department Meeting</b>.<br/>
		/// This value always equals "<code>4A8809E7-F4B2-4D26-A8DD-D6754AD46528</code>".
		/// </summary>
		public const string DepartmentMeeting                        = "4A8809E7-F4B2-4D26-A8DD-D6754AD46528"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Break</b>.<br/>
		/// This value always equals "<code>5F105C91-2692-43C1-9566-F3D99E55AB6D</code>".
		/// </summary>
		public const string Break                                    = "5F105C91-2692-43C1-9566-F3D99E55AB6D";
	}

	/// <summary>
	/// The <b>WellKnownCollaborationTypeIds</b> class provides the values of
	/// the <b>Id</b> property of the built-in <b>ICollaborationType</b> items in the srvprofs*.dat file.
	/// </summary>
	/// <example>
	/// <code>
	/// String id = WellKnownCollaborationTypeIds.IndividualWork;
	/// String id = WellKnownCollaborationTypeIds.Teamwork;
	/// String id = WellKnownCollaborationTypeIds.ScheduledMeeting;
	/// String id = WellKnownCollaborationTypeIds.ImpromptuMeetingExternal;
	/// String id = WellKnownCollaborationTypeIds.ImpromptuMeetingSelf;
	/// String id = WellKnownCollaborationTypeIds.PhoneCallIncoming;
	/// String id = WellKnownCollaborationTypeIds.PhoneCallOutgoing;
	/// String id = WellKnownCollaborationTypeIds.PhoneCallElse;
	/// String id = WellKnownCollaborationTypeIds.InstantMessaging;
	/// String id = WellKnownCollaborationTypeIds.InstantMessagingIncoming;
	/// String id = WellKnownCollaborationTypeIds.ImpromptuMeeting;
	///
	/// foreach (ICollaborationType item in userdata.CollaborationTypes)
	/// {
	///     if (item.Id.Equals(WellKnownCollaborationTypeIds.IndividualWork))
	///     {
	///         Console.WriteLine(item.Comment);
	///     }
	/// }
	/// </code>
	/// </example>
	public static class WellKnownCollaborationTypeIds
	{
		/// <summary>
		/// <b>Individual Work</b>.<br/>
		/// This value always equals "<code>0</code>".
		/// </summary>
		public const string IndividualWork                           = "0"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Teamwork</b>.<br/>
		/// This value always equals "<code>1</code>".
		/// </summary>
		public const string Teamwork                                 = "1"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Scheduled Meeting</b>.<br/>
		/// This value always equals "<code>2</code>".
		/// </summary>
		public const string ScheduledMeeting                         = "2"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Impromptu Meeting with External Persons</b>.<br/>
		/// This value always equals "<code>3</code>".
		/// </summary>
		public const string ImpromptuMeetingExternal                 = "3"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Impromptu Meeting with User</b>.<br/>
		/// This value always equals "<code>4</code>".
		/// </summary>
		public const string ImpromptuMeetingSelf                     = "4"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Phone Call Incoming</b>.<br/>
		/// This value always equals "<code>5</code>".
		/// </summary>
		public const string PhoneCallIncoming                        = "5"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Phone Call Outgoing</b>.<br/>
		/// This value always equals "<code>6</code>".
		/// </summary>
		public const string PhoneCallOutgoing                        = "6"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Phone Call Other</b>.<br/>
		/// This value always equals "<code>7</code>".
		/// </summary>
		public const string PhoneCallElse                            = "7"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Instant Messaging Outgoing</b>.<br/>
		/// This value always equals "<code>8</code>".
		/// </summary>
		public const string InstantMessaging                         = "8"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Instant Messaging Incoming</b>.<br/>
		/// This value always equals "<code>9</code>".
		/// </summary>
		public const string InstantMessagingIncoming                 = "9"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Impromptu Meeting</b>.<br/>
		/// This value always equals "<code>10</code>".
		/// </summary>
		public const string ImpromptuMeeting                         = "10"; // NEVER CHANGE THIS !!!
	}

	/// <summary>
	/// The <b>WellKnownUserPreferencesSectionIds</b> class provides the values of
	/// the <b>Id</b> property of the built-in <b>IUserPreferencesSection</b> items in the *.dat files.
	/// </summary>
	/// <example>
	/// <code>
	/// String id = WellKnownUserPreferencesSectionIds.General;
	/// String id = WellKnownUserPreferencesSectionIds.Directories;
	/// String id = WellKnownUserPreferencesSectionIds.Flags;
	/// String id = WellKnownUserPreferencesSectionIds.DayView;
	/// String id = WellKnownUserPreferencesSectionIds.Options;
	/// String id = WellKnownUserPreferencesSectionIds.ManageFavoriteActivities;
	/// String id = WellKnownUserPreferencesSectionIds.Custom;
	/// </code>
	/// </example>
	public static class WellKnownUserPreferencesSectionIds
	{
		/// <summary>
		/// <b>General</b>.<br/>
		/// This value always equals "<code>General</code>".
		/// </summary>
		public const string General = "General";

		/// <summary>
		/// <b>Directories</b>.<br/>
		/// This value always equals "<code>Paths</code>".
		/// </summary>
		public const string Directories = "Paths";

		/// <summary>
		/// <b>Flags</b>.<br/>
		/// This value always equals "<code>Flags</code>".
		/// </summary>
		public const string Flags = "Flags";

		/// <summary>
		/// <b>Day View</b>.<br/>
		/// This value always equals "<code>DayView</code>".
		/// </summary>
		public const string DayView = "DayView";

		/// <summary>
		/// <b>Options</b>.<br/>
		/// This value always equals "<code>PropOptions</code>".
		/// </summary>
		public const string Options = "PropOptions";

		/// <summary>
		/// <b>List of favorite Activities</b>.<br/>
		/// This value always equals "<code>ManageFavoriteActivities</code>".
		/// </summary>
		public const string ManageFavoriteActivities = "ManageFavoriteActivities";

		/// <summary>
		/// <b>Custom</b>.<br/>
		/// This value always equals "<code>Custom</code>".
		/// </summary>
		public const string Custom = "Custom";
	}

	/// <summary>
	/// The <b>WellKnownUserPreferencesEntryIds</b> class provides the values of
	/// the <b>Id</b> property of the built-in <b>IUserPreferencesEntry</b> items in the *.dat files.
	/// </summary>
	/// <example>
	/// <code>
	/// String id = WellKnownUserPreferencesEntryIds.Directory1; // "DataDirPathName";
	/// String id = WellKnownUserPreferencesEntryIds.Directory2; // "ConfigDataDirPathName";
	/// String id = WellKnownUserPreferencesEntryIds.Directory3; // "FavDirPathName";
	/// String id = WellKnownUserPreferencesEntryIds.Directory4; // "RepDefDirPathName";
	/// String id = WellKnownUserPreferencesEntryIds.Directory5; // "PrefDirPathName";
	/// String id = WellKnownUserPreferencesEntryIds.TimeFormat; // "TimeFormat";
	/// String id = WellKnownUserPreferencesEntryIds.DateFormat; // "DateFormat";
	/// String id = WellKnownUserPreferencesEntryIds.DurationFormat; // "DurationFormat";
	/// String id = WellKnownUserPreferencesEntryIds.CurrencyFormat; // "CurrencyFormat";
	/// String id = WellKnownUserPreferencesEntryIds.FirstDayOfWeek; // "FirstDayOfWeek";
	/// String id = WellKnownUserPreferencesEntryIds.PersonDayInMinutes; // "PersonDayInMinutes";
	/// String id = WellKnownUserPreferencesEntryIds.ActivityFlag1Name; // "FlagNameDayView1";
	/// String id = WellKnownUserPreferencesEntryIds.ActivityFlag2Name; // "FlagNameDayView2";
	/// String id = WellKnownUserPreferencesEntryIds.DayFlag1Name; // "FlagNameYearView1";
	/// String id = WellKnownUserPreferencesEntryIds.DayFlag2Name; // "FlagNameYearView2";
	/// String id = WellKnownUserPreferencesEntryIds.LanguageCode; // "LanguageCode";
	/// String id = WellKnownUserPreferencesEntryIds.TimeAdjustmentMode; // "ReverseAutoTimes"
	/// String id = WellKnownUserPreferencesEntryIds.ThemeBackground; // "ThemeBackground";
	/// </code>
	/// </example>
	public static class WellKnownUserPreferencesEntryIds
	{
		/// <summary>
		/// <b>Directory (data folder)</b>.<br/>
		/// In a default installation this value corresponds to the "<code>DataDirPathName</code>" entry of section "<code>Paths</code>" in the INI file.
		/// </summary>
		public const string Directory1 = "DataDirPathName"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Directory (exchange folder)</b>.<br/>
		/// In a default installation this value corresponds to the "<code>ConfigDataDirPathName</code>" entry of section "<code>Paths</code>" in the INI file.
		/// </summary>
		public const string Directory2 = "ConfigDataDirPathName"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Directory (force field sets)</b>.<br/>
		/// In a default installation this value corresponds to the "<code>FavDirPathName</code>" entry of section "<code>Paths</code>" in the INI file.
		/// </summary>
		public const string Directory3 = "FavDirPathName"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Directory (reports)</b>.<br/>
		/// In a default installation this value corresponds to the "<code>RepDefDirPathName</code>" entry of section "<code>Paths</code>" in the INI file.
		/// </summary>
		public const string Directory4 = "RepDefDirPathName"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Directory (user settings)</b>.<br/>
		/// In a default installation this value corresponds to the "<code>PrefDirPathName</code>" entry of section "<code>Paths</code>" in the INI file.
		/// </summary>
		public const string Directory5 = "PrefDirPathName"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Time Format</b>.<br/>
		/// In a default installation this value corresponds to the "<code>TimeFormat</code>" entry of section "<code>General</code>" in the INI file.
		/// </summary>
		public const string TimeFormat = "TimeFormat"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Date Format</b>.<br/>
		/// In a default installation this value corresponds to the "<code>DateFormat</code>" entry of section "<code>General</code>" in the INI file.
		/// </summary>
		public const string DateFormat = "DateFormat"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Duration Format</b>.<br/>
		/// In a default installation this value corresponds to the "<code>DurationFormat</code>" entry of section "<code>General</code>" in the INI file.
		/// </summary>
		public const string DurationFormat = "DurationFormat"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Currency Format</b>.<br/>
		/// In a default installation this value corresponds to the "<code>CurrencyFormat</code>" entry of section "<code>General</code>" in the INI file.
		/// </summary>
		public const string CurrencyFormat = "CurrencyFormat"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>First Day of Week</b>.<br/>
		/// In a default installation this value corresponds to the "<code>FirstDayOfWeek</code>" entry of section "<code>General</code>" in the INI file.
		/// </summary>
		public const string FirstDayOfWeek = "FirstDayOfWeek"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Person Day in Minutes</b>.<br/>
		/// In a default installation this value corresponds to the "<code>PersonDayInMinutes</code>" entry of section "<code>General</code>" in the INI file.
		/// </summary>
		public const string PersonDayInMinutes = "PersonDayInMinutes"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Name of Activity Flag 1</b>.<br/>
		/// In a default installation this value corresponds to the "<code>FlagNameDayView1</code>" entry of section "<code>General</code>" in the INI file.
		/// </summary>
		public const string ActivityFlag1Name = "FlagNameDayView1"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Name of Activity Flag 2</b>.<br/>
		/// In a default installation this value corresponds to the "<code>FlagNameDayView2</code>" entry of section "<code>General</code>" in the INI file.
		/// </summary>
		public const string ActivityFlag2Name = "FlagNameDayView2"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Name of Day Flag 1</b>.<br/>
		/// In a default installation this value corresponds to the "<code>FlagNameYearView1</code>" entry of section "<code>General</code>" in the INI file.
		/// </summary>
		public const string DayFlag1Name = "FlagNameYearView1"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>Name of Day Flag 2</b>.<br/>
		/// In a default installation this value corresponds to the "<code>FlagNameYearView2</code>" entry of section "<code>General</code>" in the INI file.
		/// </summary>
		public const string DayFlag2Name = "FlagNameYearView2"; // NEVER CHANGE THIS !!!

		/// <summary>
		/// <b>LanguageCode</b>.
		/// </summary>
		public const string LanguageCode                          = "LanguageCode";

		/// <summary>
		/// <b>TimeAdjustmentMode</b>.
		/// </summary>
		public const string TimeAdjustmentMode                    = "ReverseAutoTimes";

		/// <summary>
		/// <b>Theme background</b>.
		/// </summary>
		public const string ThemeBackground = "ThemeBackground";
	}

	/// <summary>
	/// The <b>WellKnownThemeBackgrounds</b> class provides the values of
	/// the <b>ThemeBackground</b> property of items in the *.dat files.
	/// </summary>
	/// <example>
	/// <code>
	/// String theme = WellKnownThemeBackgrounds.Default;
	/// String theme = WellKnownThemeBackgrounds.Dark;
	/// String theme = WellKnownThemeBackgrounds.Light;
	/// </code>
	/// </example>
	public static class WellKnownThemeBackgrounds
	{
		/// <summary>
		/// <b>Default</b>.<br/>
		/// This value always equals "<code>Default</code>".
		/// </summary>
		public const string Default = "Default";

		/// <summary>
		/// <b>Dark</b>.<br/>
		/// This value always equals "<code>Dark</code>".
		/// </summary>
		public const string Dark = "Dark";

		/// <summary>
		/// <b>Light</b>.<br/>
		/// This value always equals "<code>Light</code>".
		/// </summary>
		public const string Light = "Light";
	}

	/// <summary>
	/// The <b>DayViewSidePaneTabDescriptorKind</b> enumeration
	/// specifies the legal values of the <b>IDayViewSidePaneTabDescriptor.Kind</b> property.
	/// </summary>
	public enum DayViewSidePaneTabDescriptorKind
	{
		/// <summary>
		/// The item kind is not specified or unknown.
		/// </summary>
		Unspecified = 0,

		/// <summary>
		/// The item kind is <b>Calendar</b>.
		/// </summary>
		Calendar = 1,

		/// <summary>
		/// The item kind is <b>Default favorite activities</b>.
		/// </summary>
		DefaultFavoriteActivities = 2,

		/// <summary>
		/// The item kind is <b>Favorite activities</b>.
		/// </summary>
		FavoriteActivities = 3,

		/// <summary>
		/// The item kind is <b>Recently used activities</b>.
		/// </summary>
		RecentlyUsedActivities = 4,

		// Name that the sync model uses for the tab of recently used activities
		ActivityMemory = RecentlyUsedActivities
	}

	/// <summary>
	/// The <b>SidePaneTabDescriptorIconMode</b> enumeration
	/// specifies the legal values of the <b>IDayViewSidePaneTabDescriptor.IconMode</b> property.
	/// </summary>
	public enum SidePaneTabDescriptorIconMode
	{
		/// <summary>
		/// The <b>SidePaneTabDescriptorIconMode</b> value is not specified.
		/// </summary>
		Unspecified = 0,

		/// <summary>
		/// The <b>SidePaneTabDescriptorIconMode.NoIcons</b> value can be used to specify
		/// that no icons are used in the DayView screens.
		/// </summary>
		NoIcons = 1,

		/// <summary>
		/// The <b>SidePaneTabDescriptorIconMode.SmallIcons</b> value can be used to specify
		/// that small (16x16) icons are used in the DayView screens.
		/// </summary>
		SmallIcons = 2,

		/// <summary>
		/// The <b>SidePaneTabDescriptorIconMode.LargeIcons</b> value can be used to specify
		/// that large (32x32) icons are used in the DayView screens.
		/// </summary>
		LargeIcons = 3
	}

	/// <summary>
	/// The <b>IDraftItemRepository</b> interface provides
	/// the properties and methods required to manage temporary collections of items used for the cross-platform PELNEBEX regression test.
	/// </summary>
	public interface IDraftItemRepository
	{
		/// <summary>
		/// The seven typed collections hold draft items of the kinds Activity, FavoriteActivity,
		/// WorkType, Project, Person, HourlyRate and HourlyRateException. Their property names
		/// match the Name constants of DraftItemRepositoryConstants; for example, NameActivities is
		/// "Activities".
		/// </summary>
		IListMapModelItem<IActivity> Activities { get; }
		/// <summary>
		/// Holds IFavoriteActivity items, which extend IActivity with KeyboardShortcut and
		/// IsSeparator, so separators sit in the same list as real favorites.
		/// </summary>
		IListMapModelItem<IFavoriteActivity> FavoriteActivities { get; }
		IListMapModelItem<IWorkType> WorkTypes { get; }
		IListMapModelItem<IProject> Projects { get; }
		IListMapModelItem<IPerson> Persons { get; }
		IListMapModelItem<IHourlyRate> HourlyRates { get; }
		/// <summary>
		/// Exceptions are kept here as a collection of their own, next to HourlyRates, while
		/// IHourlyRate also exposes exceptions through its own HourlyRateExceptions list.
		/// </summary>
		IListMapModelItem<IHourlyRateException> HourlyRateExceptions { get; }

		/// <summary>
		/// Returns an untyped IListMapModelItem selected by a LatteItemKind. This serves code that
		/// picks the kind at run time rather than through one of the typed properties above.
		/// </summary>
		IListMapModelItem GetItems(LatteItemKind itemKind);

		/// <summary>
		/// VersionNumber and ProductCode are the two single values stored beside the collections,
		/// matching IdVersionNumber and IdProductCode in DraftItemRepositoryConstants. Both are
		/// settable.
		/// </summary>
		IModelVersionNumber VersionNumber { get; set; }
		TipProductCode ProductCode { get; set; }
	}

	/// <summary>
	/// The <b>ILatteModel</b> interface provides the properties and methods required to
	/// read and modify activity days and calendar days as well as their
	/// associated user preferences and categories.
	/// </summary>
	public interface ILatteModel : IModel
	{
		// ILatteModel

		IUserPreferences UserPreferences { get; set; }
		/// <summary>
		/// Factory for IUserPreferences whose initialize flag is passed to the implementation.
		/// CreateCategoryDictionary and CreateDayViewSidePaneDescriptor follow the same
		/// create-with-initialize pattern.
		/// </summary>
		IUserPreferences CreateUserPreferences(bool initialize);

		/// <summary>
		/// Holds an ILocalizationProvider whose lookup methods turn built-in Id strings into
		/// display text. For example, GetLeaveTypeName receives WellKnownLeaveTypeIds.SickLeave,
		/// which is "1".
		/// </summary>
		ILocalizationProvider LocalizationProvider { get; set; }

		/// <summary>
		/// The category dictionary holds work types, projects, collaboration types, persons, leave
		/// types and hourly rates. Items such as IActivity refer to its entries through Id strings
		/// like ProjectId and WorkTypeId.
		/// </summary>
		ICategoryDictionary CategoryDictionary { get; set; }
		ICategoryDictionary CreateCategoryDictionary(bool initialize);
		bool IsSharedCategoryDictionary { get; }

		/// <summary>
		/// ActivityDays and CalendarDays are get-only, unlike the settable parts around them. Their
		/// contents are therefore changed through their own CreateOrGet, Remove and Unload methods,
		/// not by replacing the collection.
		/// </summary>
		IActivityDays ActivityDays { get; }
		/// <summary>
		/// CalendarDays groups days by year through ICalendarYear, while ActivityDays addresses
		/// each day directly by date or day Id.
		/// </summary>
		ICalendarDays CalendarDays { get; }

		/// <summary>
		/// Retrieves and returns the specified <b>Day</b> instance.<br/>
		/// </summary>
		/// <param name="date">
		/// The desired date to retrieve or create the <b>Day</b> instance for.
		/// </param>
		/// <param name="getActivityDay">
		/// <b>true</b> if and only if the return value of this function is requested to have its
		/// <b>ActivityDay</b> item included,
		/// as long as the return value already permits this member to be non-<b>null</b>.<br/>
		/// <b>false</b> if and only if the return value of this function is requested to have its
		/// <b>ActivityDay</b> item excluded.
		/// </param>
		/// <param name="getCalendarDay">
		/// <b>true</b> if and only if the return value of this function is requested to have its
		/// <b>CalendarDay</b> item included.<br/>
		/// as long as the return value already permits this member to be non-<b>null</b>.<br/>
		/// <b>false</b> if and only if the return value of this function is requested to have its
		/// <b>CalendarDay</b> item excluded.
		/// </param>
		/// <param name="createActivityDayIfNull">
		/// <b>true</b> if and only if an <see cref="IActivityDay"/> instance is to be created when one cannot be retrieved,
		/// as long as the return value already permits this member to be non-<b>null</b>.<br/>
		/// <b>false</b> if and only if <see cref="IActivityDay"/> instances are not to be created.<br/>
		/// </param>
		/// <param name="createCalendarDayIfNull">
		/// <b>true</b> if and only if an <see cref="ICalendarDay"/> instance is to be created when one cannot be retrieved,
		/// as long as the return value already permits this member to be non-<b>null</b>.<br/>
		/// <b>false</b> if and only if <see cref="ICalendarDay"/> instances are not to be created.<br/>
		/// </param>
		IDay GetDay(DateTime date, bool getActivityDay = true, bool getCalendarDay = true, bool createActivityDayIfNull = false, bool createCalendarDayIfNull = false);

		/// <summary>
		/// Takes a TipDayOfWeek, so a System.DayOfWeek from DateTime.DayOfWeek must first go
		/// through TipDayOfWeekExtensions.FromDayOfWeek. For example, a Sunday date gives
		/// DayOfWeek.Sunday (0), which becomes TipDayOfWeek.Sunday (6).
		/// </summary>
		IWeekdayDescriptor GetWeekdayDescriptor(TipDayOfWeek dayOfWeek);
		/// <summary>
		/// Builds the weekday descriptors and adds them to the model, reporting the outcome as a
		/// bool. Each descriptor carries PlannedWorkingMinutes and planned break times for its day.
		/// </summary>
		bool CreateAndAddWeekdayDescriptors();

		/// <summary>
		/// The side pane descriptor holds the DayView tab descriptors.
		/// CreateDayViewSidePaneDescriptor below follows the same create-with-initialize pattern as
		/// the other factories.
		/// </summary>
		IDayViewSidePaneDescriptor DayViewSidePaneDescriptor { get; set; }

		/// <summary>
		/// The draft repository is laid out by the Ids and Names in DraftItemRepositoryConstants.
		/// Unlike the other factories here, CreateDraftItemRepository takes no initialize flag.
		/// </summary>
		IDraftItemRepository DraftItemRepository { get; set; }
		IDraftItemRepository CreateDraftItemRepository();
		IDayViewSidePaneDescriptor CreateDayViewSidePaneDescriptor(bool initialize);

		bool AutoDeleteEmptyParentFolders { get; set; }
		/// <summary>
		/// ProductCode appears on the model and again on IDraftItemRepository, ICategoryDictionary,
		/// IUserPreferences, IDayViewSidePaneDescriptor and IFavoriteActivityList. Each is set
		/// separately, so one model can hold parts stamped with different TipProductCode values.
		/// </summary>
		TipProductCode ProductCode { get; set; }
	}
}
