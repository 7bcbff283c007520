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
    InformationalVersion
  }
}
