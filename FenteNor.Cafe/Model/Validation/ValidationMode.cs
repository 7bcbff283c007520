/*
 * Validation flags; None is 0, while Unspecified is -1, which as flags has every bit set.
 */
using System;

namespace FenteNor.Cafe.Model.Validation
{
  [Flags]
  public enum ValidationMode
  {
    Unspecified = -1,
    None = 0,

    CheckAssignments = 0x01,
    ThrowExceptions = 0x02,

    OptionFull = CheckAssignments | ThrowExceptions,

    // no validation at all
    Off = None
  }
}
