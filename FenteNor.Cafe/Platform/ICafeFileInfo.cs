/*
 * File abstraction built around FileStream: create, open for reading, writing or locking, close a
 * given stream, move, delete and refresh. It also reports the full name, length, existence and
 * named property values.
 */
using System.IO;

namespace FenteNor.Cafe.Platform
{
  public interface ICafeFileInfo
  {
    #region Methods

    FileStream Create();

    FileStream OpenRead();
    FileStream OpenWrite( bool append );
    FileStream OpenLock();

    void Close( FileStream fileStream );

    void MoveTo( string destinationFileFullName );

    void Delete();

    void Refresh();

    object GetPropertyValue( string name );

    #endregion Methods

    #region Properties

    string FullName { get; }

    long Length { get; }

    bool Exists { get; }

    #endregion Properties
  }
}
