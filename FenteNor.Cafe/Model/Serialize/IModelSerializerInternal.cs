/*
 * Internal views of the serializers: loading and committing properties and items.
 */
using System.Collections.Generic;

using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Model.Serialize
{
  /// <summary>
  /// ModelItemSerializer.Commit calls these three in order for each property: PreprocessCommit
  /// decides whether Commit runs, and PostprocessCommit follows each Commit directly.
  /// </summary>
  public interface IModelPropertySerializerInternal : IModelPropertySerializer
  {
    void Load( IModelPropertyInternal property );
    bool PreprocessCommit( IModelPropertyInternal property );
    void Commit( IModelPropertyInternal property );
    void PostprocessCommit( IModelPropertyInternal property );
  }

  public interface IModelItemPropertySerializerInternal : IModelPropertySerializerInternal, IModelItemPropertySerializer
  {
    /// <summary>
    /// Create builds the item from a stored persistence object; CreateDefault is used when the
    /// store holds none.
    /// </summary>
    void Create( IModelPropertyInternal property, PersistenceObject persistenceObject );
    void CreateDefault( IModelPropertyInternal property );
  }

  public interface IModelItemSerializerInternal : IModelItemSerializer
  {
    /// <summary>
    /// ModelItemSerializer.PreprocessCommit returns this flag, so when it is false
    /// ModelItemPropertySerializer does not commit the item.
    /// </summary>
    bool Enabled { get; set; }
    /// <summary>
    /// Returns null when the store holds no item, which leads ModelItemPropertySerializer.Load to
    /// call CreateDefault instead of Create.
    /// </summary>
    PersistenceObject LoadPersistenceObject( IModelPropertyInternal parentProperty );
    IModelItem Create( IModelPropertyInternal parentProperty, PersistenceObject persistenceObject );
    IModelItem Load( IModelItemInternal item );
    void PreloadIdentifier( IModelItemInternal item, IModelPropertyInternal parentProperty, PersistenceObject persistenceObject );
    bool PreprocessCommit( IModelItemInternal item, IModelPropertyInternal parentProperty );
    void Commit( IModelItemInternal item, IModelPropertyInternal parentProperty );
    void PostprocessCommit( IModelItemInternal item, IModelPropertyInternal parentProperty );
    void Delete( IModelItemInternal item, IModelPropertyInternal parentProperty );
    /// <summary>
    /// createIfNull asks for a persistence object to be made when the item has none; the base
    /// ModelItemSerializer ignores the flag.
    /// </summary>
    object GetCreatePersistenceObject( IModelItemInternal item, bool createIfNull );
  }

  public interface IFileModelItemSerializerInternal : IModelItemSerializerInternal
  {
    string FileFullName { get; set; }
    string GetFileFullName( IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory );
    string GetRootFolderFullName( IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory );
    IList<string> GetExistingIds( ICafeDirectoryInfo directoryInfo );
    ICafeDirectoryInfo GetParentFolder( IModelProperty parentProperty );
  }

  public interface IFolderModelItemSerializerInternal
  {
    string FolderFullName { get; set; }
  }
}
