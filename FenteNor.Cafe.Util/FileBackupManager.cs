/*
 * Copies the files of model items into a new backup folder under "Backup" in a given folder
 * before they are overwritten, and keeps the newest backups up to a maximum count.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Util
{
  public class FileBackupManager
  {
    private readonly string backupRootFolderFullName;
    private readonly IPlatformProvider platformProvider;
    private readonly int maxBackupCount;

    public FileBackupManager( string folderFullName, IPlatformProvider platformProvider, int maxBackupCount )
    {
      backupRootFolderFullName = Path.Combine( folderFullName, "Backup" );
      this.platformProvider = platformProvider;
      this.maxBackupCount = maxBackupCount;
    }

    /// <summary>
    /// Copies the existing files of the file-based items; returns the backup folder, or null when
    /// there was nothing to copy.
    /// </summary>
    public string MakeBackup( IListMapModelItem<IModelItem> items )
    {
      int id = Log.WriteEnter( MethodBase.GetCurrentMethod() );
      string backupFolderFullName = null;
      foreach( IModelItem item in items )
      {
        string fileFullName = item.IsFileBased ? item.FileFullName : null;
        if( fileFullName != null && platformProvider.CreateFileInfo( fileFullName ).Exists )
        {
          if( backupFolderFullName == null )
          {
            backupFolderFullName = Path.Combine( backupRootFolderFullName, DateTime.UtcNow.ToString( "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture ) );
            platformProvider.CreateDirectoryInfo( backupFolderFullName ).Create();
          }
          // The file keeps its place below its data folder, so that days of different months
          // do not meet.
          string rootFolderFullName = item.RootFolderFullName;
          string relativeName = rootFolderFullName != null && fileFullName.StartsWith( rootFolderFullName, StringComparison.Ordinal )
            ? fileFullName.Substring( rootFolderFullName.Length ).TrimStart( '\\', '/' )
            : Path.GetFileName( fileFullName );
          string backupFileFullName = Path.Combine( backupFolderFullName, relativeName );
          Directory.CreateDirectory( Path.GetDirectoryName( backupFileFullName ) );
          File.Copy( fileFullName, backupFileFullName, true );
        }
      }
      if( backupFolderFullName != null )
      {
        RemoveOldBackups();
      }
      Log.WriteOutput( backupFolderFullName );
      Log.WriteLeave( MethodBase.GetCurrentMethod(), id );
      return backupFolderFullName;
    }

    private void RemoveOldBackups()
    {
      ICafeDirectoryInfo backupRoot = platformProvider.CreateDirectoryInfo( backupRootFolderFullName );
      foreach( string oldBackup in backupRoot.DirectoryFullNames.OrderByDescending( name => name, StringComparer.Ordinal ).Skip( maxBackupCount ) )
      {
        platformProvider.CreateDirectoryInfo( oldBackup ).Delete( true );
      }
    }
  }
}
