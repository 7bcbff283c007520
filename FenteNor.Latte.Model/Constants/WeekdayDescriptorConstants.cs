/*
 * Gives four weekday properties, covering the day, planned working minutes and planned break start
 * and end, each a fixed GUID-formatted Id and a Name string.
 */
using System;


namespace FenteNor.Latte.Model.Constants
{
	/// <summary>
	/// Constants used on WeekdayDescriptor Entities.
	/// </summary>
	public static class WeekdayDescriptorConstants
	{
		public const string IdDayOfWeek = "5A803163-6FE4-4B53-98E3-BD77471C1263";
		public const string IdPlannedWorkingMinutes = "6BC149A6-69E5-4862-B7C0-3A1C132DD23C";
		public const string IdPlannedBreakStartTime = "93B15B9E-BC3F-4FE6-9610-AFEA5EF12779";
		public const string IdPlannedBreakEndTime = "62CF80BD-6F1D-4174-BAEF-D1CF79047CD1";

		/// <summary>
		/// The Name strings are literals, so they must be edited by hand if a property is renamed.
		/// </summary>
		public const string NameDayOfWeek = "DayOfWeek";
		public const string NamePlannedWorkingMinutes = "PlannedWorkingMinutes";
		public const string NamePlannedBreakStartTime = "PlannedBreakStartTime";
		public const string NamePlannedBreakEndTime = "PlannedBreakEndTime";
	}
}
