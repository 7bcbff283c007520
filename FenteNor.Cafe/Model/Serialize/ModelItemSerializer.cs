/*
 * Base of the item serializers: the property serializers of an item type, and the steps that load
 * and commit an item. Property values load on first use; a commit writes the properties that the
 * item holds through their serializers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace FenteNor.Cafe.Model.Serialize
{
  public class ModelItemSerializer : IModelItemSerializerInternal
  {
    /// <summary>
    /// Registration order is the order in which Load, Commit and EnumerateSerializers walk the
    /// serializers.
    /// </summary>
    private readonly IList<IModelPropertySerializer> propertySerializers = new List<IModelPropertySerializer>();

    public ModelItemSerializer( IModelItemType modelItemType )
    {
      ItemType = modelItemType;
      Enabled = true;
    }

    public IModelItemType ItemType { get; set; }
    public IModelPropertySerializer ParentPropertySerializer { get; set; }
    public bool Enabled { get; set; }

    public IList<IModelPropertySerializer> PropertySerializers
    {
      get { return propertySerializers; }
    }

    public IModelPropertySerializer GetPropertySerializer( string propertyTypeId )
    {
      // Linear search that returns the first match, so a second serializer registered for the same
      // id is never found. Null means none is registered, and ModelProperty.Serializer then uses
      // the property type's own.
      return propertySerializers.FirstOrDefault( serializer => serializer.PropertyType.Id == propertyTypeId );
    }

    protected IModelPropertySerializer AddModelPropertySerializer( string propertyTypeId, string persistenceName,
      Type propertySerializerType, bool reloadAfterCommit )
    {
      IModelPropertyType propertyType = ItemType.GetPropertyType( propertyTypeId );
      // A null persistenceName falls back to the type's name. The serializer type needs the
      // four-argument constructor of AbstractModelPropertySerializer, and its item serializer is
      // null.
      IModelPropertySerializer serializer = (IModelPropertySerializer)Activator.CreateInstance( propertySerializerType,
        propertyType, persistenceName ?? propertyType.Name, this, null );
      serializer.ReloadAfterCommit = reloadAfterCommit;
      propertySerializers.Add( serializer );
      return serializer;
    }

    /// <summary>
    /// Adds the serializer of an item property, with a new item serializer of the given type for the
    /// property's item type.
    /// </summary>
    protected IModelPropertySerializer AddModelPropertySerializer( Guid propertyTypeId, string persistenceName,
      Type propertySerializerType, bool reloadAfterCommit )
    {
      // Converts the Guid with GuidToId and forwards it; no item serializer is made on this path.
      return AddModelPropertySerializer( GuidToId( propertyTypeId ), persistenceName, propertySerializerType, reloadAfterCommit );
    }

    /// <summary>
    /// The id of a property type that is given as a Guid.
    /// </summary>
    protected static string GuidToId( Guid id )
    {
      // Gives 32 uppercase hex digits in 8-4-4-4-12 groups without braces. Ids are compared with
      // ==, so property types registered by Guid must use this exact form.
      return id.ToString( "D" ).ToUpperInvariant();
    }

    protected IModelPropertySerializer AddModelItemPropertySerializer( Guid propertyTypeId, Type itemSerializerType, bool deleteWithParent = false )
    {
      return AddModelItemPropertySerializer( GuidToId( propertyTypeId ), itemSerializerType, deleteWithParent );
    }

    protected IModelPropertySerializer AddModelItemPropertySerializer( string propertyTypeId, Type itemSerializerType, bool deleteWithParent = false )
    {
      IModelItemPropertyType propertyType = (IModelItemPropertyType)ItemType.GetPropertyType( propertyTypeId );
      // The item serializer type needs a constructor that takes the item type alone.
      IModelItemSerializer itemSerializer = (IModelItemSerializer)Activator.CreateInstance( itemSerializerType, propertyType.ItemType );
      // Registered on the item type itself, so ModelProperty.Serializer finds it through the item.
      // An item type shared by several properties keeps only the serializer set last.
      propertyType.ItemType.ItemSerializer = itemSerializer;
      ModelItemPropertySerializer serializer = new ModelItemPropertySerializer( propertyType, propertyType.Name, this, itemSerializer );
      serializer.DeleteWithParent = deleteWithParent;
      // Set unconditionally, so this overrides any link that the ModelItemPropertySerializer
      // constructor kept.
      itemSerializer.ParentPropertySerializer = serializer;
      propertySerializers.Add( serializer );
      return serializer;
    }

    public virtual PersistenceObject LoadPersistenceObject( IModelPropertyInternal parentProperty )
    {
      XmlNode parentNode = GetParentPersistenceObject( parentProperty ) as XmlNode;
      // SelectSingleNode treats PersistenceName as an XPath expression and returns the first
      // match; there is no result when the parent is not an XmlNode or when no parent serializer
      // is set.
      XmlNode node = parentNode != null && ParentPropertySerializer != null ? parentNode.SelectSingleNode( ParentPropertySerializer.PersistenceName ) : null;
      return node != null ? new PersistenceObject { OuterPersistenceObject = parentNode, InnerPersistenceObject = node } : null;
    }

    protected virtual object GetParentPersistenceObject( IModelPropertyInternal parentProperty )
    {
      IModelItemInternal parentItem = parentProperty != null ? parentProperty.ParentObject as IModelItemInternal : null;
      return parentItem != null ? parentItem.PersistenceObject : null;
    }

    public virtual IModelItem Create( IModelPropertyInternal parentProperty, PersistenceObject persistenceObject )
    {
      // CreateInstance(false) marks an item that already exists in the store. Loaded is false so
      // that ModelItemSerializer.Load still runs for it.
      IModelItemInternal item = (IModelItemInternal)ItemType.CreateInstance( false );
      item.Loaded = false;
      item.ParentObject = parentProperty;
      if( persistenceObject != null )
      {
        // The inner node is preferred, and the outer one is used only when the inner is null.
        item.PersistenceObject = persistenceObject.InnerPersistenceObject ?? persistenceObject.OuterPersistenceObject;
      }
      PreloadIdentifier( item, parentProperty, persistenceObject );
      return item;
    }

    /// <summary>
    /// Reads the item's simple values that are loaded with it; items below it load when used.
    /// </summary>
    public virtual IModelItem Load( IModelItemInternal item )
    {
      // Set first, so that reading property values below works on an item that already counts as
      // loaded.
      item.Loaded = true;
      foreach( IModelPropertySerializer propertySerializer in propertySerializers )
      {
        IModelPropertyType propertyType = propertySerializer.PropertyType;
        // Item properties are skipped here and load on first use. An item without a persistence
        // object has nothing stored to read.
        if( propertyType != null && propertyType.LoadWithParent && !( propertyType is IModelItemPropertyType ) && item.PersistenceObject != null )
        {
          // The value is thrown away; reading it triggers ModelProperty.EnsureLoaded, which pulls
          // the value from the store.
          object value = item.GetProperty( propertyType.Id ).Value;
        }
      }
      // Loading is not a change, so the item starts out unmodified.
      item.Modified = false;
      return item;
    }

    public virtual void PreloadIdentifier( IModelItemInternal item, IModelPropertyInternal parentProperty, PersistenceObject persistenceObject )
    {
    }

    public virtual bool PreprocessCommit( IModelItemInternal item, IModelPropertyInternal parentProperty )
    {
      // The item's own preparation runs even when the serializer is disabled; only the returned
      // flag reflects Enabled.
      item.PreprocessCommit();
      return Enabled;
    }

    public virtual void Commit( IModelItemInternal item, IModelPropertyInternal parentProperty )
    {
      XmlNode node = GetCreatePersistenceObject( item, true ) as XmlNode;
      XmlNode parentNode = GetParentPersistenceObject( parentProperty ) as XmlNode;
      // A node the store has just made, and that is not yet attached, is appended under the
      // parent's node.
      if( node != null && node.ParentNode == null && parentNode != null )
      {
        parentNode.AppendChild( node );
      }
      // All properties are prepared first, since preparing one may set another (a file name).
      IDictionary<IModelPropertyInternal, bool> prepared = new Dictionary<IModelPropertyInternal, bool>();
      // ToList takes a snapshot, so the property dictionary can change while it is looped over.
      foreach( IModelPropertyInternal property in item.Properties.Values.ToList() )
      {
        IModelPropertySerializerInternal serializer = GetPropertySerializer( property.PropertyType.Id ) as IModelPropertySerializerInternal;
        // Properties that were never loaded hold nothing new and are skipped, which leaves their
        // stored data as it is; properties that deny persisting are skipped too.
        if( serializer != null && property.Loaded && property.AllowPersist )
        {
          // The result is remembered, so each property is prepared only once.
          prepared[property] = serializer.PreprocessCommit( property );
        }
      }
      foreach( IModelPropertyInternal property in item.Properties.Values.ToList() )
      {
        IModelPropertySerializerInternal serializer = GetPropertySerializer( property.PropertyType.Id ) as IModelPropertySerializerInternal;
        bool commit;
        if( serializer != null && property.Loaded && property.AllowPersist &&
          ( prepared.TryGetValue( property, out commit ) ? commit : serializer.PreprocessCommit( property ) ) )
        {
          serializer.Commit( property );
          serializer.PostprocessCommit( property );
        }
      }
      // Clears the item's flags after every property has been written.
      item.Modified = false;
      item.NeverCommitted = false;
      item.MarkedForCommit = false;
    }

    public virtual void PostprocessCommit( IModelItemInternal item, IModelPropertyInternal parentProperty )
    {
    }

    public virtual void Delete( IModelItemInternal item, IModelPropertyInternal parentProperty )
    {
      // Only an XmlNode that is attached to a parent is removed; a null item or a detached node
      // leaves nothing to do.
      XmlNode node = item != null ? item.PersistenceObject as XmlNode : null;
      if( node != null && node.ParentNode != null )
      {
        node.ParentNode.RemoveChild( node );
      }
    }

    public virtual object GetCreatePersistenceObject( IModelItemInternal item, bool createIfNull )
    {
      // The base class never creates a persistence object, so Commit appends nothing for an item
      // that has none.
      return item.PersistenceObject;
    }

    /// <summary>
    /// Depth-first: this serializer, unless ExcludeItemSerializers is set, then each property
    /// serializer's tree in registration order.
    /// </summary>
    public IEnumerable<IModelObjectSerializer> EnumerateSerializers( EnumerateSerializersMode enumerateMode )
    {
      if( ( enumerateMode & EnumerateSerializersMode.ExcludeItemSerializers ) == 0 )
      {
        yield return this;
      }
      foreach( IModelPropertySerializer propertySerializer in propertySerializers )
      {
        foreach( IModelObjectSerializer serializer in propertySerializer.EnumerateSerializers( enumerateMode ) )
        {
          yield return serializer;
        }
      }
    }
  }
}
