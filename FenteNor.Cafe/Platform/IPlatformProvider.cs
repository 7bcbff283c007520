/*
 * Factory for file and folder abstractions and for GUID strings; it also fills a version number
 * from the executing assembly.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Platform
{
  public interface IPlatformProvider
  {
    ICafeFileInfo CreateFileInfo( string fullName );

    ICafeDirectoryInfo CreateDirectoryInfo( string fullName );

    string CreateGuid();

    void ReadVersionNumberFromExecutingAssembly( AssemblyVersionKind assemblyVersionKind, IModelVersionNumber versionNumber );
  }
}
