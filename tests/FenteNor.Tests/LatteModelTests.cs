/*
 * The Latte model as the sync service opens it: the XML files of a data folder.
 */
using System;
using System.IO;
using FenteNor.Latte.Model;
using Xunit;

namespace FenteNor.Tests
{
  public class LatteModelTests : IDisposable
  {
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own empty folder.
    /// </summary>
    private readonly string folder = Path.Combine( Path.GetTempPath(), "LatteModelTests" + Guid.NewGuid().ToString( "N" ) );

    public LatteModelTests()
    {
      Directory.CreateDirectory( folder );
    }

    public void Dispose()
    {
      Directory.Delete( folder, true );
    }

    [Fact]
    public void ActivityDayWithActivitiesAndProjectIsCommittedAndReopened()
    {
      // The model is opened on the empty folder; every test opens it with these same arguments.
      ILatteModel model = LatteModelWinXml.Create( folder, true, null, false );
      IProject project = model.CategoryDictionary.CreateProject();
      project.Name = "Website";
      model.CategoryDictionary.Projects.Add( project );
      // The fourth argument creates the activity day, which does not exist yet in an empty folder.
      IActivityDay activityDay = model.GetDay( new DateTime( 2026, 12, 24 ), true, true, true ).ActivityDay;
      IActivity first = activityDay.CreateActivity();
      first.StartTime = new DateTime( 2026, 12, 24, 8, 0, 0 );
      first.EndTime = new DateTime( 2026, 12, 24, 9, 0, 0 );
      first.Title = "Design";
      first.Project = project;
      activityDay.Activities.Add( first );
      IActivity second = activityDay.CreateActivity();
      second.StartTime = new DateTime( 2026, 12, 24, 9, 0, 0 );
      second.EndTime = new DateTime( 2026, 12, 24, 10, 30, 0 );
      activityDay.Activities.Add( second );
      // Commit writes the model to the folder's XML files, which the second Create reads into a
      // separate model.
      model.Commit();

      ILatteModel reopened = LatteModelWinXml.Create( folder, true, null, false );
      IActivityDay reopenedDay = reopened.GetDay( new DateTime( 2026, 12, 24 ) ).ActivityDay;
      Assert.Equal( 2, reopenedDay.Activities.Count );
      // Activities are found by the ids given before the commit, so ids have to survive the round
      // trip.
      Assert.Equal( "Design", reopenedDay.Activities[first.Id].Title );
      // The display text resolves the stored project reference to the project's name.
      Assert.Equal( "Website", reopenedDay.Activities[first.Id].ProjectDisplayText );
      // The start and end times are 9:00 and 10:30, which is 90 minutes.
      Assert.Equal( TimeSpan.FromMinutes( 90 ), reopenedDay.Activities[second.Id].Duration );
      // A date that was never written gives a null activity day, because the default GetDay
      // arguments create nothing.
      Assert.Null( reopened.GetDay( new DateTime( 2026, 12, 23 ) ).ActivityDay );
    }

    [Fact]
    public void EmptyFolderGivesEmptyModelThatCanBeCommitted()
    {
      ILatteModel model = LatteModelWinXml.Create( folder, true, null, false );
      Assert.Empty( model.CategoryDictionary.Projects );
      model.Commit();
      // Even a model with no data writes the preferences file on commit.
      Assert.True( File.Exists( Path.Combine( folder, "TipPreferences.xml" ) ) );
    }
  
    [Fact]
    public void PreferencesWithoutProductCodeReadTheDeclaredDefault()
    {
      ILatteModel model = LatteModelWinXml.Create( folder, true, null, false );
      IProject project = model.CategoryDictionary.CreateProject();
      project.Name = "Website";
      model.CategoryDictionary.Projects.Add( project );
      // Nothing sets ProductCode before this commit, so the reopened value must come from the
      // declared default.
      model.Commit();

      ILatteModel reopened = LatteModelWinXml.Create( folder, true, null, false );
      Assert.Equal( TipProductCode.FenteNorSyncForWindows, reopened.UserPreferences.ProductCode );
    }

    [Fact]
    public void NewFavoritesFileKeepsAnExistingOneInTheFavoritesFolder()
    {
      string favoritesFolder = Path.Combine( folder, "Favorites" );
      Directory.CreateDirectory( favoritesFolder );
      // A favorites file already exists with known content, and the preference below points the
      // model at its folder.
      File.WriteAllText( Path.Combine( favoritesFolder, "TipFavorites.xml" ), "kept" );
      ILatteModel model = LatteModelWinXml.Create( folder, true, null, false );
      // The "Paths" section and its entry do not exist yet; SetStringValue creates both.
      model.UserPreferences.SetStringValue( "Paths", "FavDirPathName", favoritesFolder );
      model.Commit();

      ILatteModel reopened = LatteModelWinXml.Create( folder, true, null, false );
      IDayViewSidePaneTabDescriptor tab = reopened.DayViewSidePaneDescriptor.CreateSidePaneTabDescriptor();
      tab.Kind = DayViewSidePaneTabDescriptorKind.FavoriteActivities;
      reopened.DayViewSidePaneDescriptor.SidePaneTabDescriptors.Add( tab );
      // The list is created after the tab is added, and only the commit of the reopened model
      // writes it.
      tab.FavoriteActivityList = tab.CreateFavoriteActivityList();
      reopened.Commit();

      Assert.Equal( "kept", File.ReadAllText( Path.Combine( favoritesFolder, "TipFavorites.xml" ) ) );
      // The new list goes to a numbered file, and the existing file keeps its content.
      Assert.True( File.Exists( Path.Combine( favoritesFolder, "TipFavorites1.xml" ) ) );
    }

    [Fact]
    public void CalendarCategoriesFavoritesAndPreferencesAreCommittedAndReopened()
    {
      ILatteModel model = LatteModelWinXml.Create( folder, true, null, false );
      IWorkType workType = model.CategoryDictionary.CreateWorkType();
      workType.Name = "Development";
      workType.IsChargeable = true;
      model.CategoryDictionary.WorkTypes.Add( workType );
      // This relies on the model from Create already holding a Monday descriptor.
      model.GetWeekdayDescriptor( TipDayOfWeek.Monday ).PlannedWorkingMinutes = 420;
      // Only the calendar day is looked up, and it is created when absent.
      ICalendarDay holiday = model.GetDay( new DateTime( 2026, 12, 25 ), false, true, false, true ).CalendarDay;
      holiday.IsHoliday = true;
      holiday.HolidayNames.SetString( "EN", "Christmas" );
      IDayViewSidePaneTabDescriptor tab = model.DayViewSidePaneDescriptor.CreateSidePaneTabDescriptor();
      tab.Kind = DayViewSidePaneTabDescriptorKind.FavoriteActivities;
      model.DayViewSidePaneDescriptor.SidePaneTabDescriptors.Add( tab );
      tab.FavoriteActivityList = tab.CreateFavoriteActivityList();
      IFavoriteActivity favorite = tab.FavoriteActivityList.CreateFavoriteActivity();
      favorite.Title = "Standup";
      tab.FavoriteActivityList.FavoriteActivities.Add( favorite );
      // This is stored as an integer entry in the "General" section and read back after reopening.
      model.UserPreferences.PersonDayInMinutes = 450;
      model.Commit();

      ILatteModel reopened = LatteModelWinXml.Create( folder, true, null, false );
      IWorkType reopenedWorkType = reopened.CategoryDictionary.WorkTypes[workType.Id];
      Assert.Equal( "Development", reopenedWorkType.Name );
      Assert.True( reopenedWorkType.IsChargeable );
      Assert.Equal( 420, reopened.GetWeekdayDescriptor( TipDayOfWeek.Monday ).PlannedWorkingMinutes );
      ICalendarDay reopenedHoliday = reopened.GetDay( new DateTime( 2026, 12, 25 ) ).CalendarDay;
      Assert.True( reopenedHoliday.IsHoliday );
      // The holiday name was set for "EN" and is read back through HolidayName.
      Assert.Equal( "Christmas", reopenedHoliday.HolidayName );
      IDayViewSidePaneTabDescriptor reopenedTab = reopened.DayViewSidePaneDescriptor.SidePaneTabDescriptors[tab.Id];
      Assert.Equal( DayViewSidePaneTabDescriptorKind.FavoriteActivities, reopenedTab.Kind );
      // The reopened tab must hold exactly one favorite, found through the tab's id from before
      // the commit.
      Assert.Equal( "Standup", Assert.Single( reopenedTab.FavoriteActivityList.FavoriteActivities ).Title );
      Assert.Equal( 450, reopened.UserPreferences.PersonDayInMinutes );
    }
  }
}
