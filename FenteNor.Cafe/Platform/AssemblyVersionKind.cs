/*
 * Selects which assembly version IPlatformProvider reads into a version number.
 */
namespace FenteNor.Cafe.Platform
{
  public enum AssemblyVersionKind
  {
    Unspecified,

    Version,
    FileVersion,
    InformationalVersion,

    // the assembly's version, and the version of the program it is compatible with
    AssemblyVersion = Version,
    AssemblyCompatibleVersion = InformationalVersion + 1
  }
}
