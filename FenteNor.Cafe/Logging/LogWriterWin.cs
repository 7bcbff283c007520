/*
 * ILogWriter that appends to "<folder>\Logging\<name>.log.txt". Whether it writes, and which
 * LogLevel categories, is read once from LogRegistry for the key "<registryKeyPath>\<appName>"
 * (falling back to registryKeyPath) when the writer is created. A file already over
 * LogConstants.DefaultMaxLogFileSize is started afresh. Calls from several threads are serialized.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Logging
{
  public class LogWriterWin : ILogWriter
  {
    #region Member Variables

    private readonly object syncRoot = new object();
    private StreamWriter streamWriter;
    private LogLevel logLevel;
    private int currentIndentLevel;

    #endregion Member Variables

    #region Constructor

    public LogWriterWin( string name, string folderFullName, string registryKeyPath, string appName, IPlatformProvider platformProvider )
    {
      LogRegistry logRegistry = new LogRegistry( registryKeyPath + "\\" + appName, registryKeyPath );
      string logFolderFullName = Path.Combine( folderFullName, LogConstants.LogFolderName );
      ICafeFileInfo fileInfo = platformProvider.CreateFileInfo( Path.Combine( logFolderFullName, name + LogConstants.LogFileNameEnding ) );

      FileFullName = fileInfo.FullName;
      logLevel = logRegistry.LogLevel;

      if( logRegistry.IsLoggingEnabled )
      {
        platformProvider.CreateDirectoryInfo( logFolderFullName ).Create();
        bool append = !( fileInfo.Exists && fileInfo.Length > LogConstants.DefaultMaxLogFileSize );
        streamWriter = new StreamWriter( fileInfo.OpenWrite( append ), Encoding.UTF8 ) { AutoFlush = true };
      }
    }

    #endregion Constructor

    #region Properties

    /// <summary>
    /// Set even when logging is disabled, so callers can look for a log from an earlier run.
    /// </summary>
    public string FileFullName { get; private set; }

    public bool Enabled
    {
      get { return streamWriter != null; }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Applies Set (indentLevel, at least 0), then Decrement (implied by Leave records), writes the
    /// record at the resulting indent, then applies Increment and returns the new indent level.
    /// So WriteEnter at level n writes at n and returns n + 1, and WriteLeave with n + 1 writes at
    /// n and leaves n.
    /// </summary>
    public int Write(
      string message,
      LogImportance logImportance = LogImportance.Info,
      LogIndentChangeKind logIndentChangeKind = LogIndentChangeKind.Unchanged,
      int indentLevel = -1,
      Exception exception = null,
      LogMessageFormat logMessageFormat = LogMessageFormat.OptionDefault
    )
    {
      lock( syncRoot )
      {
        if( ( logIndentChangeKind & LogIndentChangeKind.Set ) != 0 )
        {
          currentIndentLevel = Math.Max( indentLevel, 0 );
        }
        if( ( logIndentChangeKind & LogIndentChangeKind.Decrement ) != 0 || logImportance == LogImportance.Leave )
        {
          currentIndentLevel = Math.Max( currentIndentLevel - 1, 0 );
        }

        if( streamWriter != null && ( logLevel & GetLogLevel( logImportance ) ) != 0 )
        {
          streamWriter.Write( Format( message, logImportance, exception, logMessageFormat ) );
        }

        if( ( logIndentChangeKind & LogIndentChangeKind.Increment ) != 0 )
        {
          currentIndentLevel++;
        }

        return currentIndentLevel;
      }
    }

    public void Dispose()
    {
      lock( syncRoot )
      {
        streamWriter?.Dispose();
        streamWriter = null;
      }
    }

    /// <summary>
    /// Unlisted importances, such as Unspecified, count as Info.
    /// </summary>
    private static LogLevel GetLogLevel( LogImportance logImportance )
    {
      switch( logImportance )
      {
        case LogImportance.Protocol:
          return LogLevel.Protocol;
        case LogImportance.ExceptionCaught:
        case LogImportance.ExceptionRethrown:
        case LogImportance.Error:
        case LogImportance.UserError:
          return LogLevel.Errors;
        case LogImportance.Warning:
        case LogImportance.UserWarning:
          return LogLevel.Warnings;
        case LogImportance.Enter:
        case LogImportance.Leave:
        case LogImportance.Input:
        case LogImportance.Output:
          return LogLevel.EnterLeave;
        case LogImportance.Verbose:
          return LogLevel.Verbose;
        default:
          return LogLevel.Info;
      }
    }

    /// <summary>
    /// Example: "2024-05-01 13:45:10.123 [  7] Enter             Order.Save".
    /// </summary>
    private string Format( string message, LogImportance logImportance, Exception exception, LogMessageFormat format )
    {
      StringBuilder text = new StringBuilder();

      if( ( format & LogMessageFormat.DateTime ) != 0 )
      {
        text.Append( DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss.fff " ) );
      }
      if( ( format & LogMessageFormat.ThreadId ) != 0 )
      {
        text.AppendFormat( "[{0,3}] ", Thread.CurrentThread.ManagedThreadId );
      }
      if( ( format & LogMessageFormat.Importance ) != 0 )
      {
        text.AppendFormat( "{0,-17} ", logImportance );
      }
      if( ( format & LogMessageFormat.Indentation ) != 0 )
      {
        text.Append( ' ', 2 * currentIndentLevel );
      }
      if( ( format & LogMessageFormat.MessageSeparator ) != 0 )
      {
        text.Append( ", " );
      }
      if( ( format & LogMessageFormat.Message ) != 0 && message != null )
      {
        text.Append( message );
      }
      if( ( format & LogMessageFormat.Exception ) != 0 && exception != null )
      {
        text.Append( message != null ? ": " : "" ).Append( exception.GetType().FullName ).Append( ": " ).Append( exception.Message );
      }
      if( ( format & LogMessageFormat.StackTrace ) != 0 && exception?.StackTrace != null )
      {
        text.Append( Environment.NewLine ).Append( exception.StackTrace );
      }
      if( ( format & LogMessageFormat.NewLine ) != 0 )
      {
        text.Append( Environment.NewLine );
      }

      return text.ToString();
    }

    #endregion Methods
  }
}
