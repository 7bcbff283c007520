/*
 * How a Write call changes the writer's indent level. Being flags, the values combine, as Log does
 * for rethrown exceptions with Set|Decrement (0x0C).
 */
using System;

namespace FenteNor.Cafe.Logging
{
  [Flags]
  public enum LogIndentChangeKind
  {
    // not used by the application
    Unspecified = 0x0000,

    // no indentation change
    Unchanged = 0x0001,

    // increment indentation level by one
    Increment = 0x0002,

    // decrement indentation level by one
    Decrement = 0x0004,

    // set indentation level to a specific value - used in combination with
    // indentLevel parameter of Write(). If not provided indentLevel is set to zero.
    Set = 0x0008
  }
}
