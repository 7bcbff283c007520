/*
 * Serializer of a property that holds an item: loads, creates, commits and deletes the item
 * through the item's serializer.
 */
namespace FenteNor.Cafe.Model.Serialize
{
  public class ModelItemPropertySerializer : AbstractModelPropertySerializer, IModelItemPropertySerializerInternal
  {
    public ModelItemPropertySerializer( IModelPropertyType propertyType, string persistenceName,
      IModelItemSerializer parentItemSerializer, IModelItemSerializer itemSerializer )
      : base( propertyType, persistenceName, parentItemSerializer, itemSerializer )
    {
      // Links back only when the item serializer has no parent serializer yet, so an item
      // serializer already linked to another property serializer keeps that link.
      if( itemSerializer != null && itemSerializer.ParentPropertySerializer == null )
      {
        itemSerializer.ParentPropertySerializer = this;
      }
    }

    public bool DeleteWithParent { get; set; }

    private IModelItemSerializerInternal ItemSerializerInternal
    {
      // A plain cast: an item serializer that lacks the internal interface throws
      // InvalidCastException here.
      get { return (IModelItemSerializerInternal)ItemSerializer; }
    }

    public void Create( IModelPropertyInternal property, PersistenceObject persistenceObject )
    {
      // The property is marked loaded so that EnsureLoaded does not read it a second time.
      property.ValueInternal = ItemSerializerInternal.Create( property, persistenceObject );
      property.Loaded = true;
    }

    public void CreateDefault( IModelPropertyInternal property )
    {
      // Only an empty property whose type is created with its parent gets a new item. Any other
      // property stays as it is but is still marked loaded, so later reads never reach the store.
      if( PropertyType.CreateWithParent && property.ValueInternal == null )
      {
        IModelItemInternal item = (IModelItemInternal)( (IModelItemPropertyType)PropertyType ).ItemType.CreateInstance( true );
        property.ValueInternal = item;
        // A new item has no stored node yet, so no persistence object is passed.
        ItemSerializerInternal.PreloadIdentifier( item, property, null );
      }
      property.Loaded = true;
    }

    public override void Load( IModelPropertyInternal property )
    {
      // An item that is already held is reloaded in place rather than replaced.
      IModelItemInternal item = property.ValueInternal as IModelItemInternal;
      if( item == null )
      {
        PersistenceObject persistenceObject = ItemSerializerInternal.LoadPersistenceObject( property );
        if( persistenceObject != null )
        {
          Create( property, persistenceObject );
          item = property.ValueInternal as IModelItemInternal;
        }
        else
        {
          CreateDefault( property );
        }
      }
      if( item != null )
      {
        ItemSerializerInternal.Load( item );
      }
      property.Loaded = true;
      // Loading assigns the value but is not a change, so Modified is cleared afterwards.
      property.Modified = false;
    }

    public override bool PreprocessCommit( IModelPropertyInternal property )
    {
      IModelItemInternal item = property.ValueInternal as IModelItemInternal;
      // Checked before the null test, because clearing the value both marks the property for
      // delete and leaves ValueInternal null; returning true lets Commit run the delete.
      if( property.MarkedForDelete )
      {
        return true;
      }
      // A null item that is not marked for delete has nothing to write.
      return item != null && ItemSerializerInternal.PreprocessCommit( item, property );
    }

    public override void Commit( IModelPropertyInternal property )
    {
      IModelItemInternal item = property.ValueInternal as IModelItemInternal;
      if( property.MarkedForDelete )
      {
        // The item can be null here, so Delete must accept null; ModelItemSerializer.Delete does
        // nothing in that case.
        ItemSerializerInternal.Delete( item, property );
      }
      else if( item != null )
      {
        ItemSerializerInternal.Commit( item, property );
      }
      // These flags are cleared after a delete or a write so that ModifiedRecursive reads false
      // until the next change.
      property.Modified = false;
      property.NeverCommitted = false;
      property.MarkedForDelete = false;
    }

    public override void PostprocessCommit( IModelPropertyInternal property )
    {
      IModelItemInternal item = property.ValueInternal as IModelItemInternal;
      if( item != null )
      {
        ItemSerializerInternal.PostprocessCommit( item, property );
      }
    }
  }
}
