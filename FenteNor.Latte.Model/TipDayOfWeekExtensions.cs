/*
 * Converts a System.DayOfWeek into the Monday-first TipDayOfWeek using a switch, because the two
 * enumerations number their days differently: System.DayOfWeek starts with Sunday at 0, while
 * TipDayOfWeek starts with Monday at 0. FromDayOfWeek has no this parameter, so callers call it as
 * a plain static method, TipDayOfWeekExtensions.FromDayOfWeek(d).
 */
using System;

namespace FenteNor.Latte.Model
{
	/// <summary>
	/// Provides extension methods for the <b>TipDayOfWeek</b> type.
	/// </summary>
	public static class TipDayOfWeekExtensions
	{
		///<summary>
		/// Determines the <b>TipDayOfWeek</b> enumeration value that corresponds to
		/// the specified <b>System.DayOfWeek</b> enumeration value.
		///</summary>
		///<returns>
		/// The <b>TipDayOfWeek</b> enumeration value that corresponds to
		/// the specified <b>System.DayOfWeek</b> enumeration value.
		/// If this function is unable to map the specified <b>DayOfWeek</b>
		/// value to a <b>TipDayOfWeek</b> enumeration value then the
		/// <b>TipDayOfWeek.Unspecified</b> enumeration value is returned.
		///</returns>
		///<param name='dayOfWeek'>
		/// A <b>System.DayOfWeek</b> enumeration value that specifies
		/// the day of the week whose <b>TipDayOfWeek</b> equivalent is to be determined.
		///</param>
		public static TipDayOfWeek FromDayOfWeek(DayOfWeek dayOfWeek)
		{
			// Stays Unspecified (-1) for any value outside the seven named days, such as a cast
			// (DayOfWeek)7.
			TipDayOfWeek returnValue = TipDayOfWeek.Unspecified;
			switch (dayOfWeek)
			{
				// Maps by name, not by number: Monday is 1 in System.DayOfWeek and becomes
				// TipDayOfWeek.Monday, which is 0.
				case DayOfWeek.Monday:
					returnValue = TipDayOfWeek.Monday;
					break;
				case DayOfWeek.Tuesday:
					returnValue = TipDayOfWeek.Tuesday;
					break;
				case DayOfWeek.Wednesday:
					returnValue = TipDayOfWeek.Wednesday;
					break;
				case DayOfWeek.Thursday:
					returnValue = TipDayOfWeek.Thursday;
					break;
				case DayOfWeek.Friday:
					returnValue = TipDayOfWeek.Friday;
					break;
				case DayOfWeek.Saturday:
					returnValue = TipDayOfWeek.Saturday;
					break;
				// Sunday is 0 in System.DayOfWeek but 6 in TipDayOfWeek, so a plain integer cast
				// would turn Sunday into Monday.
				case DayOfWeek.Sunday:
					returnValue = TipDayOfWeek.Sunday;
					break;
			}

			return returnValue;
		}
	}
}
