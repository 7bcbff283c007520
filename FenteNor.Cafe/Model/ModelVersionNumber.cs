/*
 * Version number "major.minor" as a model value.
 */
using System;

namespace FenteNor.Cafe.Model
{
  public class ModelVersionNumber : ModelObject, IModelVersionNumber
  {
    public void Parse( string versionNumberAsString )
    {
      // Null is treated as "". Missing or unparsable parts become 0: "3" gives 3.0, "2.x" gives
      // 2.0, and "1.2.3" ignores the third part.
      string[] parts = ( versionNumberAsString ?? "" ).Split( '.' );
      int major, minor;
      MajorVersion = parts.Length > 0 && int.TryParse( parts[0], out major ) ? major : 0;
      MinorVersion = parts.Length > 1 && int.TryParse( parts[1], out minor ) ? minor : 0;
    }

    public int MajorVersion { get; set; }
    public int MinorVersion { get; set; }

    public override string ToString()
    {
      // Writes "1.2" for major 1 and minor 2, which Parse reads back to the same numbers.
      return MajorVersion + "." + MinorVersion;
    }

    protected override void CopyValuesFrom( IModelObject modelObject )
    {
      IModelVersionNumber other = (IModelVersionNumber)modelObject;
      MajorVersion = other.MajorVersion;
      MinorVersion = other.MinorVersion;
      // Modified is set even when the copied numbers already match.
      Modified = true;
    }

    protected override bool ValuesEqual( IModelObject modelObject )
    {
      IModelVersionNumber other = (IModelVersionNumber)modelObject;
      return MajorVersion == other.MajorVersion && MinorVersion == other.MinorVersion;
    }
  }
}
