/*
 * Drives Log through LogWriterWin into a temporary folder, with the logging switches in a
 * registry key of its own under HKEY_CURRENT_USER\SOFTWARE\FenteNorTests.
 */
using System;
using System.IO;
using System.Reflection;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Platform;
using Microsoft.Win32;
using Xunit;

namespace FenteNor.Tests
{
  public class LoggingTests : IDisposable
  {
    /// <summary>
    /// Each test instance gets a folder name with a fresh GUID, so runs never share log files;
    /// Dispose removes the folder again.
    /// </summary>
    private string folder = Path.Combine( Path.GetTempPath(), "LoggingTests" + Guid.NewGuid().ToString( "N" ) );
    /// <summary>
    /// The switches live under a key path unique to this instance; Dispose deletes the whole tree
    /// with throwOnMissingSubKey false, so cleanup does not fail when a test never created it.
    /// </summary>
    private string rootKeyPath = "SOFTWARE\\FenteNorTests\\" + Guid.NewGuid().ToString( "N" );

    public void Dispose()
    {
      Log.LogWriter?.Dispose();
      // Log.LogWriter is static, so it is reset after disposing to keep the next test from writing
      // through a disposed writer.
      Log.LogWriter = null;
      Registry.CurrentUser.DeleteSubKeyTree( rootKeyPath, false );
      if( Directory.Exists( folder ) )
      {
        Directory.Delete( folder, true );
      }
    }

    /// <summary>
    /// Writes the switches, builds a writer that must pick them up, logs a fixed nested session and
    /// returns the file's lines, or null when no file was written (logging off).
    /// </summary>
    private string[] RunSession( bool enabled, LogLevel? logLevel = null )
    {
      new LogRegistry( rootKeyPath + "\\App", rootKeyPath ).IsLoggingEnabled = enabled;
      if( logLevel != null )
      {
        // The common key is the fallback, so a level there applies to the app too.
        using( RegistryKey key = Registry.CurrentUser.CreateSubKey( rootKeyPath ) )
        {
          // The LogLevel flags are stored as their int value, e.g. Errors | Warnings as one DWORD.
          key.SetValue( LogRegistry.LogLevelValueName, (int)logLevel, RegistryValueKind.DWord );
        }
      }

      Log.LogWriter = new LogWriterWin( "Session", folder, rootKeyPath, "App", new PlatformProvider() );
      // The registry writes above must come before the writer is built, since this check expects
      // Log.Enabled to match them at once.
      Assert.Equal( enabled, Log.Enabled );

      int outer = Log.WriteEnter( MethodBase.GetCurrentMethod() );
      Log.WriteInput( "name", "Bob", true, false );
      Log.WriteInput( "count", 3, false, true );
      int inner = Log.WriteEnter( typeof( LoggingTests ).GetMethod( "Dispose" ) );
      // Logged at the inner indent; the filtered run expects this line to contain
      // "ExceptionRethrown".
      Log.Write( new InvalidOperationException( "boom" ), inner, true );
      Log.Write( LogImportance.Info, "after rethrow" );
      // Leaving with the outer handle brings the indent back to zero, so "done" is expected
      // unindented.
      Log.WriteLeave( MethodBase.GetCurrentMethod(), outer );
      Log.Write( LogImportance.Warning, "done" );

      // Read before Dispose, while the writer still holds it.
      string fileFullName = Log.LogWriter.FileFullName;
      Log.LogWriter.Dispose();
      Assert.Equal( Path.Combine( folder, "Logging", "Session.log.txt" ), fileFullName );

      return File.Exists( fileFullName ) ? File.ReadAllLines( fileFullName ) : null;
    }

    private static string Body( string[] lines, string text )
    {
      // Drops the date, thread and importance columns: "yyyy-MM-dd HH:mm:ss.fff [nnn] " + 18.
      string line = Array.Find( lines, l => l.Contains( text ) );
      Assert.True( line != null, "missing: " + text );
      // 30 is the prefix width: date 10 + space 1 + time 12 + space 1 + "[nnn]" 5 + space 1; then
      // 18 more for the importance column, so the body starts at 48.
      return line.Substring( 30 + 18 );
    }

    [Fact]
    public void WritesIndentedSessionOnlyWhenEnabled()
    {
      Assert.Null( RunSession( false ) );

      // Runs in the same folder after the disabled run, which wrote no file.
      string[] lines = RunSession( true );

      Assert.Equal( "LoggingTests.RunSession", Body( lines, "Enter" ) );
      Assert.Equal( "  name = \"Bob\", count = 3", Body( lines, "name =" ) );
      Assert.Equal( "  LoggingTests.Dispose", Body( lines, "LoggingTests.Dispose" ) );
      Assert.Equal( "  System.InvalidOperationException: boom", Body( lines, "boom" ) );
      Assert.Equal( "  after rethrow", Body( lines, "after rethrow" ) );
      Assert.Equal( "LoggingTests.RunSession", Body( lines, "Leave" ) );
      Assert.Equal( "done", Body( lines, "done" ) );
    }

    [Fact]
    public void WritesOnlyTheConfiguredLevels()
    {
      string[] lines = RunSession( true, LogLevel.Errors | LogLevel.Warnings );

      // With only Errors | Warnings in the common key, the exception and the Warning are kept,
      // while Enter, the inputs and the Info line are dropped.
      Assert.Contains( lines, l => l.Contains( "ExceptionRethrown" ) && l.Contains( "boom" ) );
      Assert.Contains( lines, l => l.Contains( "done" ) );
      Assert.DoesNotContain( lines, l => l.Contains( "Enter " ) || l.Contains( "Bob" ) || l.Contains( "after rethrow" ) );
    }
  }
}
