/*
 * Runs the installer's install and uninstall actions the way Windows Installer does: an
 * InstallContext with the custom action's parameters. URL reservation and firewall go to the netsh stand-in.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Runtime.CompilerServices;
using FenteNor.App.Install;
using FenteNor.Cafe.Net;
using FenteNor.Sync.Model;
using Microsoft.Win32;
using Xunit;

// The tests share the registry, the netsh state file and environment variables.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace FenteNor.Tests
{
  public class InstallerTests : IDisposable
  {
    private readonly string stateFile = Path.GetTempFileName();

    public InstallerTests()
    {
      File.Delete( stateFile );
      Environment.SetEnvironmentVariable( "NETSH_STATE_FILE", stateFile );
      string stubs = Path.GetFullPath( Path.Combine( Path.GetDirectoryName( SourceFilePath() ), "..", "..", "stubs" ) );
      Environment.SetEnvironmentVariable( "PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable( "PATH" ) );
    }

    public void Dispose()
    {
      File.Delete( stateFile );
    }

    /// <summary>
    /// Plays the part of Windows Installer, which Mono's System.Configuration.Install leaves out:
    /// it hands the custom action's parameters over in the context and runs the install steps.
    /// </summary>
    private class InstallerHost : WelraLinServerInstaller
    {
      public InstallerHost( params string[] parameters )
      {
        Context = new InstallContext();
        foreach( string parameter in parameters )
        {
          string[] nameAndValue = parameter.Split( '=' );
          Context.Parameters[nameAndValue[0]] = nameAndValue[1];
        }
      }

      public void RunInstall()
      {
        OnAfterInstall( new Hashtable() );
      }

      public void RunUninstall()
      {
        OnBeforeUninstall( new Hashtable() );
        OnAfterUninstall( new Hashtable() );
      }
    }

    [Fact]
    public void InstallStoresSettingsAndEnablesServerAndUninstallDisablesIt()
    {
      new InstallerHost( "portnumber=50444", "productlanguage=1036", "version=1.2.3", "uilevel=2" ).RunInstall();

      ISyncServerSetupSettings setupSettings = SyncServerModelWinXml.Create().SetupSettings;
      Assert.Equal( 50444, setupSettings.PortNumber );
      Assert.Equal( "FR", setupSettings.LanguageCode );
      Assert.Equal( "1.2.3", setupSettings.VersionNumberAsString );
      Assert.True( new HttpServerApi().QueryHttpNamespaceAcls().ContainsKey( "http://+:50444/FenteNor/" ) );
      Assert.Contains( "50444", File.ReadAllText( stateFile ) );

      string syncFolder = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.Personal ), "FenteNor", "Sync" );
      Directory.CreateDirectory( syncFolder );
      new InstallerHost( "uilevel=2", "deletesyncstatus=0" ).RunUninstall();

      Assert.False( new HttpServerApi().QueryHttpNamespaceAcls().ContainsKey( "http://+:50444/FenteNor/" ) );
      Assert.DoesNotContain( "50444", File.ReadAllText( stateFile ) );
      Assert.Null( Registry.LocalMachine.OpenSubKey( @"SOFTWARE\FenteNor\WelraLinAppWin" ) );
      Assert.True( Directory.Exists( syncFolder ) );

      new InstallerHost( "uilevel=2", "deletesyncstatus=1" ).RunUninstall();
      Assert.False( Directory.Exists( syncFolder ) );
    }

    private static string SourceFilePath( [CallerFilePath] string path = "" )
    {
      return path;
    }
  }
}
