using System;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model;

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
        return (string)GetPropertyValue( "EEBB0A34-E9AC-40EF-A98F-B624D08B34A4" );
      }
      set
      {
        SetPropertyValue( "EEBB0A34-E9AC-40EF-A98F-B624D08B34A4", value );
      }
    }

    public int ServerPortNumber
    {
      get
      {
        return (int)GetPropertyValue( "3CBBA49F-9E66-41E5-A382-459FD884AC2E" );
      }
      set
      {
        SetPropertyValue( "3CBBA49F-9E66-41E5-A382-459FD884AC2E", value );
      }
    }

    public int MaxSyncDays
    {
      get
      {
        return (int)GetPropertyValue( "41278168-D01F-4E92-BCE7-48F0B731E643" );
      }
      set
      {
        SetPropertyValue( "41278168-D01F-4E92-BCE7-48F0B731E643", value );
      }
    }

    /// <summary>
    /// If true the client only synchronizes visible LatteItems otherwise the client will synchronize all items.
    /// </summary>
    public bool SyncVisibleItemsOnly
    {
      get
      {
        return (bool)GetPropertyValue( "421FA317-023D-4341-8297-01D8D9751781" );
      }
      set
      { 
        SetPropertyValue( "421FA317-023D-4341-8297-01D8D9751781", value ); 
      }
    }

    public System.DateTime LastSyncTimeUtc 
    {
      get
      {
        return (System.DateTime)GetPropertyValue( "770CC267-339F-47BC-BD58-7522C590F067" );
      }
      set
      {
        SetPropertyValue( "770CC267-339F-47BC-BD58-7522C590F067", value );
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
