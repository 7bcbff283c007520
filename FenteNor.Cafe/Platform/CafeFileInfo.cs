/*
 * ICafeFileInfo over System.IO.FileInfo. Streams opened for reading or writing let other readers
 * in; OpenLock opens for read and write and shares with nobody.
 */
using System.IO;

namespace FenteNor.Cafe.Platform
{
  public class CafeFileInfo : ICafeFileInfo
  {
    #region Member Variables

    private FileInfo fileInfo;

    #endregion Member Variables

    #region Constructor

    public CafeFileInfo( string fileFullName )
    {
      fileInfo = new FileInfo( fileFullName );
    }

    #endregion Constructor

    #region Methods

    public FileStream Create()
    {
      return fileInfo.Create();
    }

    public FileStream OpenRead()
    {
      return new FileStream( fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite );
    }

    public FileStream OpenWrite( bool append )
    {
      return new FileStream( fileInfo.FullName, append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read );
    }

    public FileStream OpenLock()
    {
      return new FileStream( fileInfo.FullName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None );
    }

    public void Close( FileStream fileStream )
    {
      fileStream.Close();
    }

    public void MoveTo( string destinationFileFullName )
    {
      fileInfo.MoveTo( destinationFileFullName );
    }

    public void Delete()
    {
      fileInfo.Delete();
    }

    public void Refresh()
    {
      fileInfo.Refresh();
    }

    /// <summary>
    /// Returns the value of the FileInfo property called name, or null if there is none.
    /// </summary>
    public object GetPropertyValue( string name )
    {
      return typeof( FileInfo ).GetProperty( name )?.GetValue( fileInfo );
    }

    #endregion Methods

    #region Properties

    public string FullName { get { return fileInfo.FullName; } }

    public long Length { get { return fileInfo.Length; } }

    public bool Exists { get { return fileInfo.Exists; } }

    #endregion Properties
  }
}
