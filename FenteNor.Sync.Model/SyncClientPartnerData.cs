using System;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model;
using FenteNor.Sync.Model.Constants;

namespace FenteNor.Sync.Model
{
  /// <summary>
  /// Client-side partner data: how to reach the server, how many days back to sync, and when the
  /// last sync ran.
  /// </summary>
  public class SyncClientPartnerData : SyncPartnerData, ISyncClientPartnerData
  {
    public SyncClientPartnerData( IModelProperty parentProperty, IModelItemType itemType )
      : base( parentProperty, itemType )
    {
    }

    public string ServerIpAddress
    {
      get
      {
        return (string)GetPropertyValue( SyncClientPartnerDataConstants.IdServerIpAddress );
      }
      set
      {
        SetPropertyValue( SyncClientPartnerDataConstants.IdServerIpAddress, value );
      }
    }

    public int ServerPortNumber
    {
      get
      {
        return (int)GetPropertyValue( SyncClientPartnerDataConstants.IdServerPortNumber );
      }
      set
      {
        SetPropertyValue( SyncClientPartnerDataConstants.IdServerPortNumber, value );
      }
    }

    public int MaxSyncDays
    {
      get
      {
        return (int)GetPropertyValue( SyncClientPartnerDataConstants.IdMaxSyncDays );
      }
      set
      {
        SetPropertyValue( SyncClientPartnerDataConstants.IdMaxSyncDays, value );
      }
    }

    /// <summary>
    /// If true the client only synchronizes visible LatteItems otherwise the client will synchronize all items.
    /// </summary>
    public bool SyncVisibleItemsOnly
    {
      get
      {
        return (bool)GetPropertyValue( SyncClientPartnerDataConstants.IdSyncVisibleItemsOnly );
      }
      set
      { 
        SetPropertyValue( SyncClientPartnerDataConstants.IdSyncVisibleItemsOnly, value ); 
      }
    }

    public System.DateTime LastSyncTimeUtc 
    {
      get
      {
        return (System.DateTime)GetPropertyValue( SyncClientPartnerDataConstants.IdLastSyncTimeUtc );
      }
      set
      {
        SetPropertyValue( SyncClientPartnerDataConstants.IdLastSyncTimeUtc, value );
      }
    }

    /// <summary>
    /// The start date is local midnight MaxSyncDays-1 days ago, or the first activity day if that
    /// is later. With MaxSyncDays 7 on the 10th, the result is the 4th at 00:00. A null
    /// activityDays gives DateTime.MinValue.
    /// </summary>
    public DateTime GetEffectiveFromSyncDate( IActivityDays activityDays )
    {
      DateTime effectiveFromSyncDate = DateTime.MinValue;
      if ( activityDays != null )
      {
        DateTime dateOfFirstActivityDay = activityDays.DateOfFirstActivityDay;
        int maxDays = MaxSyncDays;
        DateTime now = DateTime.Now - TimeSpan.FromDays( (double)(maxDays - 1) );
        // Cuts off the time of day so the window starts at midnight.
        now = new DateTime( now.Year, now.Month, now.Day );
        effectiveFromSyncDate = now;
        // MinValue means there is no first activity day, so the computed window start is kept.
        if ( dateOfFirstActivityDay != DateTime.MinValue && dateOfFirstActivityDay > now )
        {
          effectiveFromSyncDate = dateOfFirstActivityDay;
        }
      }
      return effectiveFromSyncDate;
    }
  }
}
