/*
 * ICafeDirectoryInfo over System.IO.DirectoryInfo. A missing folder counts as not empty and lists
 * no files or folders.
 */
using System.IO;
using System.Linq;

namespace FenteNor.Cafe.Platform
{
  /// <summary>
  /// Every listing and emptiness check goes through Exists, which refreshes first, so each result
  /// reflects the disk at the time of the call.
  /// </summary>
  public class CafeDirectoryInfo : ICafeDirectoryInfo
  {
    #region Member Variables

    private DirectoryInfo directoryInfo;

    #endregion Member Variables

    #region Constructor

    public CafeDirectoryInfo( string folderFullName )
    {
      directoryInfo = new DirectoryInfo( folderFullName );
    }

    #endregion Constructor

    #region Methods

    public void Create()
    {
      directoryInfo.Create();
    }

    public void Delete( bool recursive = false )
    {
      directoryInfo.Delete( recursive );
    }

    #endregion Methods

    #region Properties

    public string FullName { get { return directoryInfo.FullName; } }

    public bool Exists { get { directoryInfo.Refresh(); return directoryInfo.Exists; } }

    /// <summary>
    /// Any stops at the first entry it finds; a missing folder gives false here.
    /// </summary>
    public bool IsEmpty { get { return Exists && !Directory.EnumerateFileSystemEntries( FullName ).Any(); } }

    /// <summary>
    /// Lists only the folder's own files, not those of its subfolders; a missing folder gives an
    /// empty array instead of throwing.
    /// </summary>
    public string[] FileFullNames { get { return Exists ? Directory.GetFiles( FullName ) : new string[0]; } }

    public string[] DirectoryFullNames { get { return Exists ? Directory.GetDirectories( FullName ) : new string[0]; } }

    #endregion Properties
  }
}
