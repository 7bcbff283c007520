/*
 * The sync server model as the service opens it: settings in XML files of a folder, setup
 * settings in the registry (emulated by Mono here), partner data in a file per partner.
 */
using System;
using System.IO;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Latte.Model;
using FenteNor.Sync.Model;
using FenteNor.Sync.Model.Serialize;
using FenteNor.Sync.Model.Validation;
using Xunit;

namespace FenteNor.Tests
{
  /// <summary>
  /// Every test works under a temporary folder of its own, named with a fresh GUID.
  /// </summary>
  public class SyncModelTests : IDisposable
  {
    private readonly string folder = Path.Combine( Path.GetTempPath(), "SyncModelTests" + Guid.NewGuid().ToString( "N" ) );

    public void Dispose()
    {
      // Some tests never create the folder, so it is only deleted when present.
      if( Directory.Exists( folder ) )
      {
        Directory.Delete( folder, true );
      }
    }

    [Fact]
    public void ServerModelCommitAndReopenGivesSameSettingsAndPartnerData()
    {
      ISyncServerModel model = SyncServerModelWinXml.Create( folder );
      model.Settings.ServerIpAddress = "127.0.0.1";
      model.SetupSettings.PortNumber = 50999;
      model.SetupSettings.LanguageCode = "fr";
      // The true argument creates the partner data when missing; without it an unknown id gives
      // null, as the client test checks.
      ISyncServerPartnerData partnerData = model.CreateOrGetServerPartnerData( "P1", true );
      partnerData.MaxSyncDays = 30;
      // CreateSyncItem only builds the item; it joins the partner data once added to
      // ProjectSyncItems below.
      ISyncItem syncItem = partnerData.CreateSyncItem( LatteItemKind.Project, "x" );
      // The Id becomes the key the reopened collection is indexed by.
      syncItem.Id = "Project1";
      syncItem.ChangeKind = ChangeKind.Modified;
      // A combined flag value, checked after reopening to survive storage as both flags.
      syncItem.SyncActionKind = SyncActionKind.Update | SyncActionKind.Send;
      partnerData.ProjectSyncItems.Add( syncItem );
      // Commit stores everything, so the second Create on the same folder reads the values back.
      model.Commit();

      ISyncServerModel reopened = SyncServerModelWinXml.Create( folder );
      Assert.Equal( "127.0.0.1", reopened.Settings.ServerIpAddress );
      Assert.Equal( 50999, reopened.SetupSettings.PortNumber );
      Assert.Equal( "fr", reopened.SetupSettings.LanguageCode );
      Assert.Contains( "P1", reopened.PartnerIds );
      // No create flag here: P1 is expected to exist already after reopening.
      ISyncServerPartnerData reopenedPartnerData = reopened.CreateOrGetServerPartnerData( "P1" );
      Assert.Equal( 30, reopenedPartnerData.MaxSyncDays );
      ISyncItem reopenedItem = reopenedPartnerData.ProjectSyncItems["Project1"];
      Assert.Equal( ChangeKind.Modified, reopenedItem.ChangeKind );
      Assert.Equal( SyncActionKind.Update | SyncActionKind.Send, reopenedItem.SyncActionKind );
    }
  
    [Fact]
    public void ClientModelCommitAndReopenGivesSamePartnerData()
    {
      ISyncClientModel model = SyncClientModelWinXml.Create( folder );
      ISyncClientPartnerData partnerData = model.CreateOrGetClientPartnerData( "S1", true );
      partnerData.ServerIpAddress = "localhost";
      partnerData.MaxSyncDays = 14;
      partnerData.SyncVisibleItemsOnly = true;
      ISyncItemGroup day = partnerData.CreateSyncItemGroup( LatteItemKind.ActivityDay, "x" );
      // The day's Id in yyyyMMdd form is the key used after reopening.
      day.Id = "20261224";
      partnerData.ActivityDaySyncItems.Add( day );
      model.Commit();

      ISyncClientModel reopened = SyncClientModelWinXml.Create( folder );
      ISyncClientPartnerData reopenedPartnerData = reopened.CreateOrGetClientPartnerData( "S1" );
      Assert.Equal( "localhost", reopenedPartnerData.ServerIpAddress );
      Assert.Equal( 14, reopenedPartnerData.MaxSyncDays );
      Assert.True( reopenedPartnerData.SyncVisibleItemsOnly );
      Assert.NotNull( reopenedPartnerData.ActivityDaySyncItems["20261224"] );
      // An unknown partner id without the create flag yields null instead of new partner data.
      Assert.Null( reopened.CreateOrGetClientPartnerData( "unknown" ) );
    }

    [Fact]
    public void SyncWindowStartsMaxSyncDaysBackWhenActivityDaysAreOlder()
    {
      string latteFolder = Path.Combine( folder, "Latte" );
      Directory.CreateDirectory( latteFolder );
      // The Latte data sits in a subfolder, apart from the sync files written into the root
      // folder.
      ILatteModel latteModel = LatteModelWinXml.Create( latteFolder, true, null, false );
      IActivityDay activityDay = latteModel.GetDay( DateTime.Today.AddDays( -30 ), true, false, true ).ActivityDay;
      IActivity activity = activityDay.CreateActivity();
      activity.Title = "Old";
      activityDay.Activities.Add( activity );
      latteModel.Commit();

      ISyncClientPartnerData partnerData = SyncClientModelWinXml.Create( folder ).CreateOrGetClientPartnerData( "S1", true );
      // The day 30 days back does not pull the start earlier: with the default MaxSyncDays of 7,
      // the window runs from Today - 6 through today, counting 7 days.
      Assert.Equal( DateTime.Today.AddDays( -6 ), partnerData.GetEffectiveFromSyncDate( latteModel.ActivityDays ) );
    }

    [Fact]
    public void MaxSyncDaysBelowOneIsRefused()
    {
      ISyncClientPartnerData partnerData = SyncClientModelWinXml.Create( folder ).CreateOrGetClientPartnerData( "S1", true );
      // Zero is refused by a ValidationException and the default 7 stays in place.
      Assert.Throws<ValidationException>( () => partnerData.MaxSyncDays = 0 );
      Assert.Equal( 7, partnerData.MaxSyncDays );
      // The validator alone gives the same verdict: 0 is not assignable.
      Assert.False( new SyncClientPartnerDataMaxSyncDaysValidator().Validate( 0, null, false ).IsAssignable );
    }
  
    [Fact]
    public void ActivityDayTravelsAsTransportItemWithoutLoss()
    {
      Directory.CreateDirectory( folder );
      ILatteModel latteModel = LatteModelWinXml.Create( folder, true, null, false );
      IActivityDay activityDay = latteModel.GetDay( new DateTime( 2026, 12, 24 ), true, false, true ).ActivityDay;
      IActivity activity = activityDay.CreateActivity();
      // 8:00 to 9:15 gives the 75 minutes expected as Duration after the round trip.
      activity.StartTime = new DateTime( 2026, 12, 24, 8, 0, 0 );
      activity.EndTime = new DateTime( 2026, 12, 24, 9, 15, 0 );
      activity.Title = "Review";
      activity.Flag1 = LatteFlagState.True;
      activityDay.Activities.Add( activity );

      TransportItem transportItem = TransportFactory.ToTransportItem( activityDay );
      // The property type under this key on the ActivityDays collection is what ToModelItem needs
      // to rebuild a day from a transport item.
      var dayPropertyType = ( (IModelItem)latteModel.ActivityDays ).ItemType.PropertyTypes["270DDA1A-635A-425D-B7F8-29F6A1F2E053"] as IModelItemPropertyType;
      IActivityDay received = TransportFactory.ToModelItem( dayPropertyType, transportItem ) as IActivityDay;

      // Ids, title, duration and flag are compared to show the day and its single activity arrive
      // unchanged.
      Assert.Equal( activityDay.Id, received.Id );
      IActivity receivedActivity = Assert.Single( received.Activities );
      Assert.Equal( activity.Id, receivedActivity.Id );
      Assert.Equal( "Review", receivedActivity.Title );
      Assert.Equal( TimeSpan.FromMinutes( 75 ), receivedActivity.Duration );
      Assert.Equal( LatteFlagState.True, receivedActivity.Flag1 );
    }
  }
}
