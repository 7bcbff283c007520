using System;
using FenteNor.Cafe.Model;

namespace FenteNor.Sync.Model
{
  /// <summary>
  /// Typed access to the tracking properties declared by SyncItemType; each property reads or
  /// writes the value stored under its id.
  /// </summary>
  public class SyncItem : ModelItem, ISyncItem
  {
    public SyncItem( IModelProperty parentProperty, IModelItemType itemType )
      :base( parentProperty, itemType )
    {
    }

    /// <summary>
    /// The getter casts straight to DateTime, so a missing value throws instead of giving a
    /// default.
    /// </summary>
    public virtual System.DateTime ModificationDateUtc 
    {
      get
      {
        return (System.DateTime)GetPropertyValue( "002A3C28-93DC-4347-96CD-F7A765D15BA3" );
      }
      set
      {
        SetPropertyValue( "002A3C28-93DC-4347-96CD-F7A765D15BA3", value ); 
      }
    }

    public ChangeKind ChangeKind 
    {
      get
      {
        return (ChangeKind)GetPropertyValue( "45824617-84E4-4381-B8D3-9474FBEC9A32" );
      }
      set
      {
        SetPropertyValue( "45824617-84E4-4381-B8D3-9474FBEC9A32", value );
      }    
    }

    public SyncActionKind SyncActionKind 
    {
      get
      {
        return (SyncActionKind)GetPropertyValue( "89BDDE72-B645-4AA5-9943-034EF62EF9EC" );
      }
      set
      {
        SetPropertyValue( "89BDDE72-B645-4AA5-9943-034EF62EF9EC", value );
      }
    }

    /// <summary>
    /// Flags an item as outside the current sync scope.
    /// </summary>
    public bool IsOutOfSyncScope
    {
      get
      {
        return (bool)GetPropertyValue( "BA1BBB2A-A29E-468E-A31D-FA6542137EB7" );
      }
      set
      {
        SetPropertyValue( "BA1BBB2A-A29E-468E-A31D-FA6542137EB7", value );
      }
    }

    public bool IsProcessed
    {
      get
      {
        return (bool)GetPropertyValue( "7C8BDCD2-00D3-42E5-9D1B-B098637E45ED" );
      }
      set
      {
        SetPropertyValue( "7C8BDCD2-00D3-42E5-9D1B-B098637E45ED", value );
      }
    }



  }
}
