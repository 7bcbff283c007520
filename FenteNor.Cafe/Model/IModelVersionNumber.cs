/*
 * Major and minor version pair that can be parsed from a string; IPlatformProvider fills one from
 * the executing assembly.
 */
namespace FenteNor.Cafe.Model
{
  public interface IModelVersionNumber : IModelObject
  {
    #region Methods

    void Parse( string versionNumberAsString );

    #endregion Methods

    #region Properties

    int MajorVersion { get; set; }
    int MinorVersion { get; set; }

    #endregion Properties
  }
}
