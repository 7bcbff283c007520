/*
 * Bit flags for time display; the system formats, the hour and seconds choice, the clock style and
 * the leading zero are separate bits that the caller combines.
 */
using System;

namespace FenteNor.Cafe.DataTypes
{
  [Flags]
  public enum TimeFormat
  {
    Unspecified = 0x00,

    // use windows system format
    SystemLong = 0x01,

    // use customized format
    IncludeHoursMinutes = 0x02,
    IncludeHoursMinutesSeconds = 0x04,

    TwentyFourHours = 0x08,
    TwelveHours = 0x10,

    TwelveHoursAmPm = 0x20,

    ShowLeadingZero = 0x40,

    // special
    SystemShort = 0x80,

    // predefined options
    OptionStandard = IncludeHoursMinutes | TwentyFourHours | ShowLeadingZero,
    /// <summary>
    /// OptionFull is 0x04|0x08|0x40 = 0x4C and differs from OptionStandard (0x4A) only in using
    /// seconds.
    /// </summary>
    OptionFull = IncludeHoursMinutesSeconds | TwentyFourHours | ShowLeadingZero,

    // hours, minutes, seconds and milliseconds, as logs write them
    Millis = 0x100
  }
}
