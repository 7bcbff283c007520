/*
 * Flags that select which parts of a log line a writer emits: prefix fields, content and the
 * trailing newline.
 */
using System;

namespace FenteNor.Cafe.Logging
{
  [Flags]
  public enum LogMessageFormat
  {
    Unspecified = 0x0000,

    // show message prefix
    None = 0x0001,
    DateTime = 0x0002,
    ThreadId = 0x0004,
    Indentation = 0x0008,
    Importance = 0x0010,
    MessageSeparator = 0x0020,
    
    // show message content
    Message = 0x0040,
    Exception = 0x0080,
    StackTrace = 0x0100,

    // show message suffix
    NewLine = 0x0200,

    Header = DateTime | ThreadId | Indentation| Importance,
    Content = Message | Exception | StackTrace,

    /// <summary>
    /// Header is 0x1E and Content is 0x1C0, so OptionDefault is 0x3DE. None is a real bit (0x01),
    /// unlike Unspecified, so OR-ing None into a format adds a flag.
    /// </summary>
    OptionDefault = Header | Content | NewLine
  }
}
