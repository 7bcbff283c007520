/*
 * Flag categories of what logging records, combinable, for example Errors|Warnings = 0x06.
 */
using System;

namespace FenteNor.Cafe.Logging
{
  [Flags]
  public enum LogLevel
  {
    Unspecified = 0x0000,

    Protocol = 0x0001,

    Errors = 0x0002,
    Warnings = 0x0004,
    EnterLeave = 0x0008,
    Info = 0x0010,
    Verbose = 0x0020
  }
}
