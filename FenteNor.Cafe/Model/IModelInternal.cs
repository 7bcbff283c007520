/*
 * Internal views of model objects that the serializers and the model classes use: the stored
 * state (persistence object, loaded, modified, never committed, marked for delete) and the owners.
 */
using System.Collections.Generic;

using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Model
{
  /// <summary>
  /// Stored-state flags kept on a property alongside its public view.
  /// </summary>
  public interface IModelPropertyInternal : IModelProperty
  {
    IModelItem ParentObject { get; set; }
    object ValueInternal { get; set; }
    bool Modified { get; set; }
    bool Loaded { get; set; }
    bool NeverCommitted { get; set; }
    bool MarkedForDelete { get; set; }
    bool MarkedForCommit { get; set; }
    bool AllowPersist { get; set; }
  }

  public interface IModelItemPropertyInternal : IModelPropertyInternal
  {
    void Connect( IModelItemInternal item );
  }

  public interface INamedModelObjectInternal
  {
    IModelPropertyInternal ParentObject { get; set; }
  }

  public interface IModelItemInternal : IModelItem, INamedModelObjectInternal
  {
    new IModelPropertyInternal ParentObject { get; set; }
    object PersistenceObject { get; set; }
    IDictionary<string, IModelPropertyInternal> Properties { get; }
    bool Modified { get; set; }
    bool Loaded { get; set; }
    bool NeverCommitted { get; set; }
    bool MarkedForDelete { get; set; }
    bool MarkedForCommit { get; set; }
    void PreprocessCommit();
  }

  public interface IListMapModelItemInternal : IListMapModelItem, IModelItemInternal
  {
    /// <summary>
    /// In ListMapModelItem this attaches and appends the item without setting Modified, for use
    /// while loading.
    /// </summary>
    void AddInternal( IModelItem item );
    /// <summary>
    /// ListMapModelItem returns a copied list here, so callers may change the list while going
    /// through it.
    /// </summary>
    IEnumerable<IModelItem> ListAsEnumeration { get; }
  }

  public interface IModelInternal : IModel, IModelItemInternal
  {
    /// <summary>
    /// Used by AbstractModel.CreateGuid and set from outside.
    /// </summary>
    IPlatformProvider PlatformProvider { get; set; }
  }

  public interface IModelItemTypeInternal : IModelItemType
  {
    /// <summary>
    /// ModelItemType passes a new value on to those of its property types that implement
    /// IModelPropertyTypeInternal.
    /// </summary>
    IModel Model { get; set; }
  }

  public interface IModelPropertyTypeInternal : IModelPropertyType
  {
    IModel Model { get; set; }
  }

  public interface IModelItemPropertyType : IModelPropertyType
  {
    IModelItemType ItemType { get; }
  }
}
