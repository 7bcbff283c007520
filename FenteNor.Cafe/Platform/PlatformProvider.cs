/*
 * IPlatformProvider for the desktop: System.IO based file and folder objects, upper-case GUID
 * strings like "002A3C28-93DC-4347-96CD-F7A765D15BA3", and versions read from the entry assembly
 * (the running program), or from this assembly when there is none.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Platform
{
  public class PlatformProvider : IPlatformProvider
  {
    #region Methods

    public ICafeFileInfo CreateFileInfo( string fullName )
    {
      return new CafeFileInfo( fullName );
    }

    public ICafeDirectoryInfo CreateDirectoryInfo( string fullName )
    {
      return new CafeDirectoryInfo( fullName );
    }

    public string CreateGuid()
    {
      return Guid.NewGuid().ToString( "D" ).ToUpperInvariant();
    }

    public void ReadVersionNumberFromExecutingAssembly( AssemblyVersionKind assemblyVersionKind, IModelVersionNumber versionNumber )
    {
      Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
      string text;

      switch( assemblyVersionKind )
      {
        case AssemblyVersionKind.FileVersion:
          text = FileVersionInfo.GetVersionInfo( assembly.Location ).FileVersion;
          break;
        case AssemblyVersionKind.InformationalVersion:
          text = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
          break;
        default:
          text = assembly.GetName().Version.ToString();
          break;
      }

      versionNumber.Parse( text );
    }

    #endregion Methods
  }
}
