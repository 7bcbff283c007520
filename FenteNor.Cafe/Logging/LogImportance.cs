/*
 * Tag attached to each Write call. Log itself uses Enter, Leave, Input, Output and the two
 * exception values, and Info is the default in ILogWriter.Write.
 */
namespace FenteNor.Cafe.Logging
{
  public enum LogImportance
  {
    // not used by the application
    Unspecified = 0,

    // used if logging is configured to write the complete session protocol
    Protocol,

    // used if logging is configured to write exceptions
    ExceptionCaught,
    ExceptionRethrown,

    // deprecated, use ExceptionCaught or ExceptionRethrown
    Error,
    UserError,

    // used if logging is configured to write warnings
    Warning,
    UserWarning,

    // used if logging is configured to write trace information
    Enter,
    Leave,

    Input,
    Output,

    Info,

    // should be used for detailed information reported by third-party software
    Verbose,

    // Names that the models and the service use, from most to least important
    Critical = Error,
    High = Info,
    Medium = Info,
    Normal = Info,
    Information = Info,
    Low = Verbose,
    Minor = Verbose,
  }
}
