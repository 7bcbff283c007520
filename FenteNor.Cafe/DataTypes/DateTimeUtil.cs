/*
 * Display text of dates and times in the formats that DateFormat and TimeFormat name.
 */
using System;
using System.Globalization;

namespace FenteNor.Cafe.DataTypes
{
  /// <summary>
  /// Combines a date part and a time part, either of which may be absent.
  /// </summary>
  public static class DateTimeUtil
  {
    public static string ToDisplayText( DateTime dateTime, DateFormat dateFormat, TimeFormat timeFormat )
    {
      string date;
      switch( dateFormat )
      {
        case DateFormat.SystemShort: date = dateTime.ToString( "d", CultureInfo.CurrentCulture ); break;
        case DateFormat.SystemLong: date = dateTime.ToString( "D", CultureInfo.CurrentCulture ); break;
        case DateFormat.ShortDayMonth: date = dateTime.ToString( "dd.MM.", CultureInfo.InvariantCulture ); break;
        case DateFormat.ShortMonthDay: date = dateTime.ToString( "MM/dd", CultureInfo.InvariantCulture ); break;
        case DateFormat.Unspecified: date = null; break;
        // Every date format without its own case is shown as ISO year-month-day.
        default: date = dateTime.ToString( "yyyy-MM-dd", CultureInfo.InvariantCulture ); break;
      }
      string time;
      if( timeFormat == TimeFormat.Unspecified )
      {
        time = null;
      }
      else if( ( timeFormat & TimeFormat.Millis ) != 0 )
      {
        // Millis wins over all other time flags.
        time = dateTime.ToString( "HH:mm:ss.fff", CultureInfo.InvariantCulture );
      }
      else if( ( timeFormat & ( TimeFormat.SystemLong | TimeFormat.SystemShort ) ) != 0 )
      {
        // When both system flags are set, the long form is used.
        time = dateTime.ToString( ( timeFormat & TimeFormat.SystemLong ) != 0 ? "T" : "t", CultureInfo.CurrentCulture );
      }
      else
      {
        string hours = ( timeFormat & TimeFormat.TwelveHours ) != 0 || ( timeFormat & TimeFormat.TwelveHoursAmPm ) != 0 ? "hh" : "HH";
        // Without ShowLeadingZero the hour pattern shrinks to "h" or "H". For example, 09:05 with
        // TwelveHoursAmPm only gives "h:mm tt", which prints as "9:05 AM".
        string pattern = ( ( timeFormat & TimeFormat.ShowLeadingZero ) != 0 ? hours : hours.Substring( 1 ) ) + ":mm";
        pattern += ( timeFormat & TimeFormat.IncludeHoursMinutesSeconds ) != 0 ? ":ss" : "";
        pattern += ( timeFormat & TimeFormat.TwelveHoursAmPm ) != 0 ? " tt" : "";
        time = dateTime.ToString( pattern, CultureInfo.InvariantCulture );
      }
      // The two parts are joined with a space, and the result is an empty string when both are
      // absent.
      return date != null && time != null ? date + " " + time : date ?? time ?? string.Empty;
    }
  }
}
