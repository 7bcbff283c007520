/*
 * Model item carrying per-item synchronization state: a modification time, a change kind, an
 * action kind and two flags. Each property reads and writes the item's property store by the
 * SyncItemConstants id that SyncItemType registers.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
  public class SyncItem : ModelItem, ISyncItem
  {
    public SyncItem( IModelProperty parentProperty, IModelItemType itemType )
      :base( parentProperty, itemType )
    {
    }

    /// <summary>
    /// Virtual, so a derived item can supply its own modification time.
    /// </summary>
    public virtual System.DateTime ModificationDateUtc 
    {
      get
      {
        // Each getter casts the stored object to a value type. A stored null therefore throws on
        // unboxing, and a value of another type throws InvalidCastException.
        return (System.DateTime)GetPropertyValue( SyncItemConstants.IdModificationDateUtc );
      }
      set
      {
        SetPropertyValue( SyncItemConstants.IdModificationDateUtc, value ); 
      }
    }

    public ChangeKind ChangeKind 
    {
      get
      {
        return (ChangeKind)GetPropertyValue( SyncItemConstants.IdChangeKind );
      }
      set
      {
        SetPropertyValue( SyncItemConstants.IdChangeKind, value );
      }    
    }

    public SyncActionKind SyncActionKind 
    {
      get
      {
        return (SyncActionKind)GetPropertyValue( SyncItemConstants.IdSyncActionKind );
      }
      set
      {
        SetPropertyValue( SyncItemConstants.IdSyncActionKind, value );
      }
    }

    public bool IsOutOfSyncScope
    {
      get
      {
        return (bool)GetPropertyValue( SyncItemConstants.IdIsOutOfSyncScope );
      }
      set
      {
        SetPropertyValue( SyncItemConstants.IdIsOutOfSyncScope, value );
      }
    }

    public bool IsProcessed
    {
      get
      {
        return (bool)GetPropertyValue( SyncItemConstants.IdIsProcessed );
      }
      set
      {
        SetPropertyValue( SyncItemConstants.IdIsProcessed, value );
      }
    }



  }
}
