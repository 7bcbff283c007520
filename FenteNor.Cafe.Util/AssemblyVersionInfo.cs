/*
 * The version of the program's entry assembly: the assembly version, file version,
 * informational version, or the version it is compatible with (assembly metadata
 * "CompatibleVersion", else the assembly version), with the build date of its file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Util
{
  /// <summary>
  /// The version of the entry assembly is fixed when the object is constructed and does not change
  /// afterwards.
  /// </summary>
  public class AssemblyVersionInfo
  {
    public AssemblyVersionInfo( AssemblyVersionKind assemblyVersionKind )
    {
      // When there is no entry assembly, the assembly running this code is used instead.
      Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
      string version = null;
      // Any other kind, such as a plain assembly version, matches no case, so version stays null
      // and the assembly name's version is used.
      switch( assemblyVersionKind )
      {
        case AssemblyVersionKind.FileVersion:
          AssemblyFileVersionAttribute fileVersion = assembly.GetCustomAttribute<AssemblyFileVersionAttribute>();
          version = fileVersion != null ? fileVersion.Version : null;
          break;
        case AssemblyVersionKind.InformationalVersion:
          AssemblyInformationalVersionAttribute informationalVersion = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();
          version = informationalVersion != null ? informationalVersion.InformationalVersion : null;
          break;
        case AssemblyVersionKind.AssemblyCompatibleVersion:
          AssemblyMetadataAttribute compatibleVersion = assembly.GetCustomAttributes<AssemblyMetadataAttribute>().FirstOrDefault( a => a.Key == "CompatibleVersion" );
          version = compatibleVersion != null ? compatibleVersion.Value : null;
          break;
      }
      Version parsed;
      // Text that Version.TryParse rejects falls back to the assembly name's version. For example,
      // "1.2.3-beta" is rejected, while "2.1" parses.
      Version = version != null && System.Version.TryParse( version, out parsed ) ? parsed : assembly.GetName().Version;
      // Location is empty for an assembly without a file path, which gives DateTime.MinValue.
      // Otherwise the date is the file's local last write time.
      BuildDate = string.IsNullOrEmpty( assembly.Location ) ? DateTime.MinValue : File.GetLastWriteTime( assembly.Location );
    }

    public Version Version { get; private set; }
    public int MajorVersion { get { return Version.Major; } }
    public int MinorVersion { get { return Version.Minor; } }
    /// <summary>
    /// This is -1 when the version has only two parts, as for "2.1".
    /// </summary>
    public int BuildNumber { get { return Version.Build; } }
    public DateTime BuildDate { get; private set; }
  }
}
