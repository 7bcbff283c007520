/*
 * The program's flow without its windows: TipViewModel enables the server (URL reservation and
 * firewall opening through the netsh stand-in), starts the WCF host of WelraLinService on a free
 * port, a client syncs over HTTP, and the server is stopped and disabled again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using FenteNor.App;
using FenteNor.App.Install;
using FenteNor.App.Server;
using FenteNor.Cafe.Logging;
using FenteNor.App.ViewModel;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Net;
using FenteNor.Latte.Model;
using FenteNor.Sync.Model;
using FenteNor.Sync.Model.Serialize;
using FenteNor.Sync.Service;
using Xunit;

namespace FenteNor.Tests
{
  /// <summary>
  /// Each test gets its own netsh state file and data folder; the view model and the server's user
  /// data are shared, so the first test resets the server in its finally block.
  /// </summary>
  public class SyncServiceTests : IDisposable
  {
    /// <summary>
    /// GetTempFileName creates the file; the constructor deletes it so netsh starts with no state,
    /// and the failure test also accepts a missing file.
    /// </summary>
    private readonly string stateFile = Path.GetTempFileName();
    private readonly string folder = Path.Combine( Path.GetTempPath(), "SyncServiceTests" + Guid.NewGuid().ToString( "N" ) );

    public SyncServiceTests()
    {
      File.Delete( stateFile );
      // Process-wide, so netsh processes started by HttpServerApi and FirewallHelper inherit it.
      Environment.SetEnvironmentVariable( "NETSH_STATE_FILE", stateFile );
      string stubs = Path.GetFullPath( Path.Combine( Path.GetDirectoryName( SourceFilePath() ), "..", "..", "stubs" ) );
      // Prepended on every platform, so the stub netsh is found before any other.
      Environment.SetEnvironmentVariable( "PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable( "PATH" ) );
      Directory.CreateDirectory( Path.Combine( folder, "Server" ) );
      Directory.CreateDirectory( Path.Combine( folder, "Client" ) );
    }

    public void Dispose()
    {
      File.Delete( stateFile );
      // The constructor always creates this folder, so it can be deleted unconditionally.
      Directory.Delete( folder, true );
    }

    /// <summary>
    /// Port 0 lets the system pick an unused loopback port; the listener is stopped at once so the
    /// WCF host can bind it.
    /// </summary>
    private static int FreePort()
    {
      var listener = new TcpListener( IPAddress.Loopback, 0 );
      listener.Start();
      int port = ( (IPEndPoint)listener.LocalEndpoint ).Port;
      listener.Stop();
      return port;
    }

    [Fact]
    public void EnabledAndStartedServerSyncsItemsBetweenClients()
    {
      // The installer's part: the port and URL prefix in the setup settings.
      int port = FreePort();
      // Without a folder the default sync model is opened; committing lets the server enabled
      // later take its port and URL prefix from these setup settings.
      ISyncServerModel setupModel = SyncServerModelWinXml.Create();
      setupModel.SetupSettings.PortNumber = port;
      setupModel.SetupSettings.UrlPrefix = WelraLinUrlPrefixHelper.MakeUrlPrefix( port );
      setupModel.Commit();

      // What TipApp.OnStartup does with "-dd FOLDER -enable -start".
      var commandLine = new CommandLineInfo( new[] { "-dd", Path.Combine( folder, "Server" ), "-enable", "-start" } );
      Assert.True( commandLine.HasEnableOption && commandLine.HasStartOption && !commandLine.HasStopOption );
      string dataFolder = commandLine.DataFolderFullName;
      // Instance is shared state, which is why the finally block stops and disables the server
      // again.
      TipViewModel viewModel = TipViewModel.Instance;
      viewModel.DataFolderFullName = dataFolder;
      // Both point to the same folder, so the service writes the Latte data the test later reads
      // from dataFolder.
      WelraLinService.DataFolderFullName = dataFolder;
      // Enabling reserves the URL prefix and opens the firewall port, seen in the ACL query and in
      // the port in the netsh state.
      viewModel.SyncServerEnabled = true;
      Assert.True( viewModel.SyncServerEnabled );
      Assert.True( new HttpServerApi().QueryHttpNamespaceAcls().ContainsKey( "http://+:" + port + "/FenteNor/" ) );
      Assert.Contains( port.ToString(), File.ReadAllText( stateFile ) );
      // Enabling again reserves nothing and opens no second port.
      viewModel.SyncServer.Enable();
      // Exactly one firewall rule, identified by its "localport" entry, after the second Enable.
      Assert.Single( Regex.Matches( File.ReadAllText( stateFile ), "\"localport\"" ).Cast<Match>() );
      Assert.True( viewModel.SyncServerStartable );
      // Starting requires the server to be startable, i.e. enabled first.
      viewModel.SyncServerStarted = true;
      Assert.True( viewModel.SyncServerStarted );

      try
      {
        // A plain BasicHttpBinding client on localhost, answered by the host behind the wildcard
        // prefix.
        IWelraLinService client = new ChannelFactory<IWelraLinService>( new BasicHttpBinding(),
          new EndpointAddress( "http://localhost:" + port + "/FenteNor" ) ).CreateChannel();

        // The first client sends a new project and today's activity day.
        string clientFolder = Path.Combine( folder, "Client" );
        ILatteModel clientModel = LatteModelWinXml.Create( clientFolder, true, null, false );
        IProject project = clientModel.CategoryDictionary.CreateProject();
        project.Name = "Website";
        clientModel.CategoryDictionary.Projects.Add( project );
        IProject intranet = clientModel.CategoryDictionary.CreateProject();
        intranet.Name = "Intranet";
        clientModel.CategoryDictionary.Projects.Add( intranet );
        IActivityDay activityDay = clientModel.GetDay( DateTime.Today, true, false, true ).ActivityDay;
        IActivity activity = activityDay.CreateActivity();
        activity.Title = "Design";
        // Modification times are set on each change, also for the later edits of the first client.
        activity.ModificationDateUtc = DateTime.UtcNow;
        activityDay.Activities.Add( activity );
        // The client's sync state lies in a Sync subfolder of its data folder.
        ISyncClientModel clientSyncModel = SyncClientModelWinXml.Create( Path.Combine( clientFolder, "Sync" ) );
        ISyncClientPartnerData clientPartnerData = clientSyncModel.CreateOrGetClientPartnerData( "Server", true );
        clientPartnerData.FromSyncDate = DateTime.Today.AddDays( -7 );
        clientPartnerData.TillSyncDate = DateTime.Today;
        // Builds the partner's sync items from the client model for each kind; GetSyncItems hands
        // them to CompareSyncItems below.
        clientSyncModel.UpdateClientPartnerData( "Server", clientModel, LatteItemKind.Project );
        clientSyncModel.UpdateClientPartnerData( "Server", clientModel, LatteItemKind.ActivityDay );

        // The server's sync state lies in the user's folder, so the partners get new names.
        string partner1 = "Client1-" + Guid.NewGuid().ToString( "N" );
        string partner2 = "Client2-" + Guid.NewGuid().ToString( "N" );
        // The required order is CreateSyncSession, InitSyncSession, a partnership, InitSyncRun,
        // comparing and exchanging items, ExitSyncRun, DeleteSyncSession.
        string sessionId = client.CreateSyncSession( 1, 0, 0, 1, 0, 0 ).syncSessionId;
        // Starting a run before InitSyncSession faults with UninitializedSyncSession.
        var uninitialized = Assert.Throws<FaultException>( () => client.InitSyncRun( sessionId, partner1, DateTime.Today, DateTime.Today, 30, false ) );
        Assert.Equal( "UninitializedSyncSession", uninitialized.Code.Name );
        client.InitSyncSession( sessionId );
        // After InitSyncSession a run still needs a known partner: InvalidPartnerId until
        // CreatePartnership.
        var unknownPartner = Assert.Throws<FaultException>( () => client.InitSyncRun( sessionId, partner1, DateTime.Today, DateTime.Today, 30, false ) );
        Assert.Equal( "InvalidPartnerId", unknownPartner.Code.Name );
        Assert.False( client.HasPartnership( sessionId, partner1 ) );
        client.CreatePartnership( sessionId, partner1 );
        Assert.True( client.HasPartnership( sessionId, partner1 ) );
        client.InitSyncRun( sessionId, partner1, DateTime.Today.AddDays( -7 ), DateTime.Today, 30, false );
        client.CompareSyncItems( sessionId, SyncMode.Merge, TransportFactory.ToTransportItems( clientPartnerData.GetSyncItems( LatteItemKind.Project ) ), LatteItemKind.Project );
        // Both lists hold the two projects, Website and Intranet, compared against the server.
        Assert.Equal( 2, client.GetComparedClientSyncItems( sessionId, LatteItemKind.Project ).Length );
        Assert.Equal( 2, client.GetComparedServerSyncItems( sessionId, LatteItemKind.Project, false ).Length );
        client.SetClientItems( sessionId, TransportFactory.ToTransportItems( clientModel.CategoryDictionary.Projects as IListMapModelItem ), LatteItemKind.Project );
        // The server sends nothing back, having nothing new for this partner.
        Assert.Empty( client.GetServerItems( sessionId, LatteItemKind.Project ) );
        client.CompareSyncItems( sessionId, SyncMode.Merge, TransportFactory.ToTransportItems( clientPartnerData.GetSyncItems( LatteItemKind.ActivityDay ) ), LatteItemKind.ActivityDay );
        // Only today's day is sent, the one activity day inside the window.
        client.SetClientItems( sessionId, new[] { TransportFactory.ToTransportItem( activityDay ) }, LatteItemKind.ActivityDay );
        client.ExitSyncRun( sessionId, false );
        client.DeleteSyncSession( sessionId );

        // A second client with no data gets the project from the server.
        sessionId = client.CreateSyncSession( 1, 0, 0, 1, 0, 0 ).syncSessionId;
        client.InitSyncSession( sessionId );
        client.CreatePartnership( sessionId, partner2 );
        client.InitSyncRun( sessionId, partner2, DateTime.Today.AddDays( -7 ), DateTime.Today, 30, false );
        // Empty arrays: the second client has no data, so everything on the server comes back.
        client.CompareSyncItems( sessionId, SyncMode.Merge, new TransportItem[0], LatteItemKind.Project );
        TransportItem[] serverItems = client.GetServerItems( sessionId, LatteItemKind.Project );
        client.CompareSyncItems( sessionId, SyncMode.Merge, new TransportItem[0], LatteItemKind.ActivityDay );
        TransportItem[] serverDays = client.GetServerItems( sessionId, LatteItemKind.ActivityDay );
        // Ending the run writes the data again, after a backup of the files it read.
        string beforeExit = DateTime.UtcNow.ToString( "yyyyMMddHHmmssfff" );
        client.ExitSyncRun( sessionId, false );
        // The backups lie in a Backup folder beside the server's sync data.
        string backupRoot = Path.Combine( viewModel.SyncServerModel.FolderFullName, "Backup" );
        Assert.Contains( Directory.GetDirectories( backupRoot ), backup =>
          string.CompareOrdinal( Path.GetFileName( backup ), beforeExit ) >= 0 && File.Exists( Path.Combine( backup, "TipConfiguration.xml" ) ) );
        client.DeletePartnership( sessionId, partner2 );
        // DeletePartnership takes effect at once within the still open session.
        Assert.False( client.HasPartnership( sessionId, partner2 ) );
        client.DeleteSyncSession( sessionId );

        // Both projects come back, although this client sent none.
        Assert.Equal( 2, serverItems.Length );
        // Opened only for its Projects collection, which ToModelItem needs to rebuild projects.
        ILatteModel received = LatteModelWinXml.Create( Path.Combine( folder, "Client" ), true, null, false );
        IListMapModelItem projects = received.CategoryDictionary.Projects as IListMapModelItem;
        // Picks Website by its Id among the two returned projects.
        IProject receivedProject = serverItems.Select( item => TransportFactory.ToModelItem( projects, item, false ) as IProject ).Single( item => item.Id == project.Id );
        Assert.Equal( "Website", receivedProject.Name );
        var dayPropertyType = ( (IModelItem)received.ActivityDays ).ItemType.PropertyTypes["270DDA1A-635A-425D-B7F8-29F6A1F2E053"] as IModelItemPropertyType;
        IActivityDay receivedDay = TransportFactory.ToModelItem( dayPropertyType, Assert.Single( serverDays ) ) as IActivityDay;
        Assert.Equal( "Design", Assert.Single( receivedDay.Activities ).Title );

        // The first client renames a project, retitles the activity and deletes a project.
        project.Name = "Webshop";
        project.ModificationDateUtc = DateTime.UtcNow;
        activity.Title = "Designing";
        activity.ModificationDateUtc = DateTime.UtcNow;
        // Removing Intranet here makes the server end up with a single project.
        clientModel.CategoryDictionary.Projects.Remove( intranet );
        // The partner data is rebuilt so the rename, retitle and deletion are in the sync items
        // compared next.
        clientSyncModel.UpdateClientPartnerData( "Server", clientModel, LatteItemKind.Project );
        clientSyncModel.UpdateClientPartnerData( "Server", clientModel, LatteItemKind.ActivityDay );
        sessionId = client.CreateSyncSession( 1, 0, 0, 1, 0, 0 ).syncSessionId;
        client.InitSyncSession( sessionId );
        client.InitSyncRun( sessionId, partner1, DateTime.Today.AddDays( -7 ), DateTime.Today, 30, false );
        client.CompareSyncItems( sessionId, SyncMode.Merge, TransportFactory.ToTransportItems( clientPartnerData.GetSyncItems( LatteItemKind.Project ) ), LatteItemKind.Project );
        client.SetClientItems( sessionId, TransportFactory.ToTransportItems( clientModel.CategoryDictionary.Projects as IListMapModelItem ), LatteItemKind.Project );
        // The changes go only from client to server, so nothing comes back.
        Assert.Empty( client.GetServerItems( sessionId, LatteItemKind.Project ) );
        client.CompareSyncItems( sessionId, SyncMode.Merge, TransportFactory.ToTransportItems( clientPartnerData.GetSyncItems( LatteItemKind.ActivityDay ) ), LatteItemKind.ActivityDay );
        client.SetClientItems( sessionId, new[] { TransportFactory.ToTransportItem( activityDay ) }, LatteItemKind.ActivityDay );
        client.ExitSyncRun( sessionId, false );
        client.DeleteSyncSession( sessionId );
        // Reads the server's data folder directly to check what ExitSyncRun wrote.
        ILatteModel serverModel = LatteModelWinXml.Create( dataFolder, true, null, false );
        Assert.Equal( "Webshop", Assert.Single( serverModel.CategoryDictionary.Projects ).Name );
        Assert.Equal( "Designing", Assert.Single( serverModel.GetDay( DateTime.Today ).ActivityDay.Activities ).Title );

        // An id never returned by CreateSyncSession faults with InvalidSyncSessionId.
        var fault = Assert.Throws<FaultException>( () => client.InitSyncSession( "unknown" ) );
        Assert.Equal( "InvalidSyncSessionId", fault.Code.Name );
      }
      finally
      {
        // What "-stop -disable" does, and the commit of TipApp.OnExit.
        viewModel.SyncServerStarted = false;
        // Stopped first, then disabled, which removes the reservation and the firewall rule.
        viewModel.SyncServerEnabled = false;
        // Stores the server model as the program does on exit.
        viewModel.SyncServerModel.Commit();
      }
      Assert.False( viewModel.SyncServerStarted );
      Assert.False( viewModel.SyncServerEnabled );
      // Disabling removed the firewall rule, so the port is gone from the netsh state.
      Assert.DoesNotContain( port.ToString(), File.ReadAllText( stateFile ) );
    }

    [Fact]
    public void FailedReservationOpensNoPort()
    {
      // A netsh whose URL reservations fail, as when the reservation is not allowed.
      string failingNetshFolder = Path.Combine( folder, "FailingNetsh" );
      Directory.CreateDirectory( failingNetshFolder );
      string stubs = Path.GetFullPath( Path.Combine( Path.GetDirectoryName( SourceFilePath() ), "..", "..", "stubs" ) );
      // The script fails "http add urlacl" with Error: 5 and exit code 1, and hands every other
      // command to the stub netsh through python3.
      File.WriteAllText( Path.Combine( failingNetshFolder, "netsh" ),
        "#!/bin/sh\nif [ \"$1 $2 $3\" = \"http add urlacl\" ]; then echo \"Url reservation add failed, Error: 5\"; exit 1; fi\n" +
        "exec python3 \"" + Path.Combine( stubs, "netsh" ) + "\" \"$@\"\n" );
      // Waits for chmod so the script is executable before Enable runs it.
      Process.Start( "chmod", "+x " + Path.Combine( failingNetshFolder, "netsh" ) ).WaitForExit();
      string path = Environment.GetEnvironmentVariable( "PATH" );
      // Put before the stubs folder, so this script is the netsh found.
      Environment.SetEnvironmentVariable( "PATH", failingNetshFolder + Path.PathSeparator + path );
      var logWriter = new RecordingLogWriter();
      // Log.LogWriter is static; the recorder lets the test check the failure message and is
      // removed in the finally block.
      Log.LogWriter = logWriter;
      try
      {
        ISyncServerSetupSettings setupSettings = SyncServerModelWinXml.Create( Path.Combine( folder, "Sync" ) ).SetupSettings;
        setupSettings.PortNumber = 50777;
        setupSettings.UrlPrefix = WelraLinUrlPrefixHelper.MakeUrlPrefix( 50777 );
        // Built directly from the setup settings, without the view model.
        var server = new WelraLinServer( setupSettings );

        // Enable does not throw here: the test expects it to log the failure and leave the server
        // disabled.
        server.Enable();

        Assert.False( server.Enabled );
        Assert.Contains( "Enable sync server failed.", logWriter.Messages );
        // No firewall rule was added: the state file is absent or has no "localport" entry.
        Assert.False( File.Exists( stateFile ) && File.ReadAllText( stateFile ).Contains( "localport" ) );
      }
      finally
      {
        Log.LogWriter = null;
        // PATH is restored so the failing netsh does not reach later tests.
        Environment.SetEnvironmentVariable( "PATH", path );
      }
    }

    /// <summary>
    /// Keeps the messages that are logged.
    /// </summary>
    private class RecordingLogWriter : ILogWriter
    {
      /// <summary>
      /// Only the message text is kept; importance, indent and exception are ignored.
      /// </summary>
      public readonly System.Collections.Generic.List<string> Messages = new System.Collections.Generic.List<string>();

      public string FileFullName { get { return null; } }

      public bool Enabled { get { return true; } }

      public int Write( string message, LogImportance logImportance = LogImportance.Info, LogIndentChangeKind logIndentChangeKind = LogIndentChangeKind.Unchanged,
        int indentLevel = -1, Exception exception = null, LogMessageFormat logMessageFormat = LogMessageFormat.OptionDefault )
      {
        Messages.Add( message );
        // Returns 0 whatever the arguments.
        return 0;
      }

      public void Dispose()
      {
      }
    }

    /// <summary>
    /// CallerFilePath fills in this source file's path at the call site, so the stubs folder two
    /// levels up is found whatever the working directory.
    /// </summary>
    private static string SourceFilePath( [CallerFilePath] string path = "" )
    {
      return path;
    }
  }
}
