/*
 * Reserves URL prefixes and opens firewall ports through HttpServerApi and FirewallHelper. On
 * this machine netsh is the stand-in in the repository's stubs folder, which keeps its state in
 * the temporary file named by NETSH_STATE_FILE.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using FenteNor.Cafe.Net;
using FenteNor.Cafe.Security;
using Xunit;

namespace FenteNor.Tests
{
  public class NetshTests : IDisposable
  {
    private const string UrlPrefix = "http://+:50382/FenteNor/";

    private string stateFile = Path.GetTempFileName();

    public NetshTests()
    {
      // An empty file would not parse as stub state, so the stub starts from no file at all.
      File.Delete( stateFile );
      Environment.SetEnvironmentVariable( "NETSH_STATE_FILE", stateFile );

      // On Windows the real netsh is used; elsewhere the stubs folder must come first on PATH.
      if( Path.DirectorySeparatorChar == '/' )
      {
        string stubs = Path.GetFullPath( Path.Combine( Path.GetDirectoryName( SourceFilePath() ), "..", "..", "stubs" ) );
        string path = Environment.GetEnvironmentVariable( "PATH" );
        if( !path.StartsWith( stubs + Path.PathSeparator ) )
        {
          Environment.SetEnvironmentVariable( "PATH", stubs + Path.PathSeparator + path );
        }
      }
    }

    public void Dispose()
    {
      File.Delete( stateFile );
    }

    [Fact]
    public void UrlPrefixCanBeReservedQueriedAndRemoved()
    {
      var api = new HttpServerApi();
      Assert.False( api.QueryHttpNamespaceAcls().ContainsKey( UrlPrefix ) );

      api.SetHttpNamespaceAcl( UrlPrefix, CommonSecurityDescriptorExtensions.CreateEveryoneExecute() );

      var namespaceAcls = api.QueryHttpNamespaceAcls();
      Assert.True( namespaceAcls.ContainsKey( UrlPrefix ) );
      Assert.Equal( "D:(A;;GX;;;WD)", namespaceAcls[UrlPrefix].GetSddlForm( AccessControlSections.Access ) );

      api.RemoveHttpNamespaceAcl( UrlPrefix );
      Assert.False( api.QueryHttpNamespaceAcls().ContainsKey( UrlPrefix ) );
    }

    [Fact]
    public void FirewallPortOpeningCanBeAddedAndRemoved()
    {
      var firewall = new FirewallHelper();

      firewall.AddPortException( "FenteNor Sync", 50382 );
      firewall.RemovePortException( "FenteNor Sync", 50382 );

      // The rule is gone, so a second removal finds nothing to delete.
      Assert.Throws<InvalidOperationException>( () => firewall.RemovePortException( "FenteNor Sync", 50382 ) );
    }

    [Fact]
    public void ReservingTwiceFails()
    {
      var api = new HttpServerApi();
      api.SetHttpNamespaceAcl( UrlPrefix, CommonSecurityDescriptorExtensions.CreateEveryoneExecute() );

      var exception = Assert.Throws<InvalidOperationException>( () => api.SetHttpNamespaceAcl( UrlPrefix, CommonSecurityDescriptorExtensions.CreateEveryoneExecute() ) );
      Assert.Contains( "Error: 183", exception.Message );
    }

    private static string SourceFilePath( [CallerFilePath] string path = "" )
    {
      return path;
    }
  }
}
