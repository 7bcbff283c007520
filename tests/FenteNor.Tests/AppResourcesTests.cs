/*
 * The resources of the built program that its pack URIs name: the windows of TipApp and
 * ViewConstants and the icons of MainWindow, in WelraLinAppWin.g.resources.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using FenteNor.App.ViewModel;
using Xunit;

namespace FenteNor.Tests
{
  public class AppResourcesTests
  {
    [Fact]
    public void EveryPackUriOfTheWindowsNamesAResourceOfTheProgram()
    {
      var resources = new Dictionary<string, object>();
      // Compiled resources of the program assembly, found through a type it defines, are read into
      // a dictionary keyed by their stored names.
      using( Stream stream = typeof( TipViewModel ).Assembly.GetManifestResourceStream( "WelraLinAppWin.g.resources" ) )
      using( var reader = new ResourceReader( stream ) )
      {
        foreach( DictionaryEntry entry in reader )
        {
          resources.Add( (string)entry.Key, entry.Value );
        }
      }

      // The app source folder is found relative to this test file's own source path, two folders
      // up.
      string app = Path.Combine( Path.GetDirectoryName( SourceFilePath() ), "..", "..", "WelraLinAppWin", "App" );
      string[] sources = { "TipApp.xaml", "Views/ViewConstants.cs", "Views/MainWindow.xaml", "Views/MainWindow.xaml.cs" };
      // Quoted strings that begin with "/App/" are collected from each source file with the
      // leading slash dropped, and a URI used in several files counts once.
      string[] uris = sources.SelectMany( source => Regex.Matches( File.ReadAllText( Path.Combine( app, source ) ), "\"/(App/[^\"]+)\"" )
        .Cast<Match>().Select( match => match.Groups[1].Value ) ).Distinct().ToArray();
      // Adding or removing such a URI in these files changes this count.
      Assert.Equal( 5, uris.Length );
      foreach( string uri in uris )
      {
        // Resource keys are lower case and XAML is stored compiled as BAML, e.g.
        // "App/Views/MainWindow.xaml" becomes "app/views/mainwindow.baml".
        string key = Regex.Replace( uri.ToLowerInvariant(), "\\.xaml$", ".baml" );
        Assert.True( resources.ContainsKey( key ), key + " is missing" );
        if( key.EndsWith( ".ico" ) )
        {
          // An icon resource's value is a stream; its first image must be 16 pixels wide.
          Assert.Equal( 16, new Icon( (Stream)resources[key] ).Width );
        }
      }
    }

    private static string SourceFilePath( [CallerFilePath] string path = "" )
    {
      return path;
    }
  }
}
