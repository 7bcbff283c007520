/*
 * Bit flags for formatting durations: which units to include, metric display, unit labels,
 * rounding direction and rounding increment, each group of flags set independently.
 */
using System;

namespace FenteNor.Cafe.DataTypes
{
  [Flags]
  public enum DurationFormat
  {
    Unspecified = 0,

    // timeframes used
    IncludePersonDays = 0x00000001,
    IncludeHours = 0x00000002,
    IncludeMinutes = 0x00000004,
    IncludeSeconds = 0x00000008,

    MetricTime = 0x00000010,
    DisplayUnit = 0x00000020,

    // rounding
    RoundOff = 0x00000040,
    Round = 0x00000080,
    RoundUp = 0x00000100,

    // rounding increment
    RoundNextBiggerUnit = 0x00000200,
    RoundNextQuarterInterval = 0x00000400,
    RoundNextHalfInterval = 0x00000800,
    RoundNextTenthInterval = 0x00001000,

    // predefined options
    OptionStandard = IncludeHours | IncludeMinutes | RoundOff | RoundNextBiggerUnit,
    /// <summary>
    /// OptionStandard is 0x02|0x04|0x40|0x200 = 0x246, and adding MetricTime (0x10) here gives
    /// 0x256.
    /// </summary>
    OptionStandardMetric = MetricTime | OptionStandard
  }
}
