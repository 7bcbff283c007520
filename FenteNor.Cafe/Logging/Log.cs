/*
 * Static facade that forwards trace records (method entry and exit, parameter values, results,
 * free messages and exceptions) to the ILogWriter held in LogWriter. Every method checks LogWriter
 * for null first, so all calls do nothing until a writer is assigned. WriteEnter returns the
 * indent level the writer reports after incrementing. Callers keep that level and pass it back to
 * WriteLeave or to the exception Write, which set the writer back to it. Input writes carry header
 * flags only for the first parameter and a newline flag only for the last, so a run of calls can
 * form one record.
 */
using System.Reflection;

namespace FenteNor.Cafe.Logging
{
  public static class Log
  {
    #region Properties

    /// <summary>
    /// Shared static state for every caller and thread; while it is null, every method below is a
    /// no-op and Enabled is false.
    /// </summary>
    public static ILogWriter LogWriter { get; set; }

    #endregion Properties

    #region Methods

    public static bool Enabled
    {
      // Only this property consults the writer's own Enabled flag; the Write methods check just
      // for null, so a caller that wants to skip costly argument formatting should test Enabled
      // itself.
      get { return LogWriter != null && LogWriter.Enabled; }
    }

    #region Log Entering, Leaving of Methods

    public static int WriteEnter( MethodBase methodBase )
    {
      // -1 is returned when no writer is set, which matches the default indentLevel of
      // ILogWriter.Write.
      int indentLevel = -1;

      if( LogWriter != null )
      {
        // The record text is the declaring type's name plus the method name, for example
        // Order.Save.
        indentLevel = LogWriter.Write( methodBase.DeclaringType.Name + "." + methodBase.Name, LogImportance.Enter, LogIndentChangeKind.Increment );
      }

      return indentLevel;
    }
    public static void WriteLeave( MethodBase methodBase, int indentLevel )
    {
      if( LogWriter != null )
      {
        // Set with the level saved by WriteEnter, rather than Decrement, returns the indent to
        // that saved level even if nested calls in between left it unbalanced.
        LogWriter.Write( methodBase.DeclaringType.Name + "." + methodBase.Name, LogImportance.Leave, LogIndentChangeKind.Set, indentLevel );
      }
    }

    #endregion Log Entering, Leaving of Methods

    #region Log Input of Methods

    public static void WriteInput( string parameterName, string value, bool isFirst = true, bool isLast = true )
    {
      if( LogWriter != null )
      {
        // Example: for three parameters, the first gets Header|Content, the second
        // MessageSeparator|Content and the third MessageSeparator|Content|NewLine; a single call
        // with both defaults gets Header|Content|NewLine.
        LogMessageFormat messageFormatOption = ( isFirst ? LogMessageFormat.Header : LogMessageFormat.MessageSeparator ) | LogMessageFormat.Content |
          ( isLast ? LogMessageFormat.NewLine : LogMessageFormat.None );

        // String values are quoted, for example name = "Bob", whereas the int and bool overloads
        // write the value bare.
        LogWriter.Write(
          string.Concat( parameterName, " = \"", value, "\"" ),
          LogImportance.Input, LogIndentChangeKind.Unchanged, -1, null, messageFormatOption
        );
      }
    }
    public static void WriteInput( string parameterName, int value, bool isFirst = true, bool isLast = true )
    {
      if( LogWriter != null )
      {
        LogMessageFormat messageFormatOption = ( isFirst ? LogMessageFormat.Header : LogMessageFormat.MessageSeparator ) | LogMessageFormat.Content |
          ( isLast ? LogMessageFormat.NewLine : LogMessageFormat.None );

        // int.ToString formats with the current culture.
        LogWriter.Write(
          string.Concat( parameterName, " = ", value.ToString() ),
          LogImportance.Input, LogIndentChangeKind.Unchanged, -1, null, messageFormatOption
        );
      }
    }
    public static void WriteInput( string parameterName, bool value, bool isFirst = true, bool isLast = true )
    {
      if( LogWriter != null )
      {
        LogMessageFormat messageFormatOption = ( isFirst ? LogMessageFormat.Header : LogMessageFormat.MessageSeparator ) | LogMessageFormat.Content |
          ( isLast ? LogMessageFormat.NewLine : LogMessageFormat.None );

        LogWriter.Write(
          string.Concat( parameterName, " = ", value.ToString() ),
          LogImportance.Input, LogIndentChangeKind.Unchanged, -1, null, messageFormatOption
        );
      }
    }

    #endregion Log Input of Methods

    #region Log Output of Methods

    public static void WriteOutput( bool output )
    {
      if( LogWriter != null )
      {
        // Concat boxes the bool and writes Result = True or Result = False.
        LogWriter.Write( string.Concat( "Result = ", output ), LogImportance.Output );
      }
    }
    public static void WriteOutput( string output )
    {
      if( LogWriter != null )
      {
        LogWriter.Write( string.Concat( "Result = \"", output, "\"" ), LogImportance.Output );
      }
    }

    #endregion Log Output of Methods

    #region Log Additional Informations

    /// <summary>
    /// Uses the writer's defaults for everything else: unchanged indent, no explicit level and
    /// OptionDefault formatting.
    /// </summary>
    public static void Write( LogImportance logImportance, string message )
    {
      if( LogWriter != null )
      {
        LogWriter.Write( message, logImportance );
      }
    }

    #endregion Log Additional Informations

    #region Log Exceptions

    /// <summary>
    /// Passes a null message, so the record consists of the exception alone. A caught exception
    /// sets the indent to indentLevel. A rethrown one combines Set with Decrement (0x08|0x04 =
    /// 0x0C), and the writer decides how both flags apply.
    /// </summary>
    public static void Write( System.Exception exception, int indentLevel = -1, bool rethrowing = false )
    {
      if( LogWriter != null )
      {
        LogImportance logImportance = LogImportance.ExceptionCaught;
        LogIndentChangeKind logIndentChangeKind = LogIndentChangeKind.Set;

        if( rethrowing )
        {
          logImportance = LogImportance.ExceptionRethrown;
          logIndentChangeKind |= LogIndentChangeKind.Decrement;
        }

        LogWriter.Write( null, logImportance, logIndentChangeKind, indentLevel, exception );
      }
    }

    #endregion Log Exceptions

    #endregion Methods
  }
}
