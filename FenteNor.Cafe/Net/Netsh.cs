/*
 * Runs the Windows netsh command with the given arguments and returns what it printed. netsh
 * reports failures on standard output with a non-zero exit code, so that output becomes the
 * exception message.
 */
using System;
using System.Diagnostics;

namespace FenteNor.Cafe.Net
{
  internal static class Netsh
  {
    #region Methods

    /// <summary>
    /// Throws InvalidOperationException when netsh exits with a non-zero code.
    /// </summary>
    public static string Run( string arguments )
    {
      var startInfo = new ProcessStartInfo( "netsh", arguments );
      startInfo.UseShellExecute = false;
      startInfo.CreateNoWindow = true;
      startInfo.RedirectStandardOutput = true;

      using( var process = Process.Start( startInfo ) )
      {
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();

        if( process.ExitCode != 0 )
        {
          throw new InvalidOperationException( string.Format( "netsh {0} failed with exit code {1}: {2}", arguments, process.ExitCode, output.Trim() ) );
        }

        return output;
      }
    }

    #endregion Methods
  }
}
