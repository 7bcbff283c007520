/*
 * Folder abstraction: create, delete (non-recursive unless requested), existence and emptiness
 * checks, and the full paths of contained files and folders.
 */
namespace FenteNor.Cafe.Platform
{
  public interface ICafeDirectoryInfo
  {
    #region Methods

    void Create();

    void Delete( bool recursive = false );

    #endregion Methods

    #region Properties

    string FullName { get; }
    bool Exists { get; }

    bool IsEmpty { get; }
    string[] FileFullNames { get; }
    string[] DirectoryFullNames { get; }

    #endregion Properties
  }
}
