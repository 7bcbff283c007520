/*
 * The texts of the model in English, for a model that is opened without a localization provider
 * of the program. Names of built-in categories are not known here; their ids are given back.
 */
namespace FenteNor.Latte.Model
{
  /// <summary>
  /// Gives fixed English texts so that a model opened without a program provider can still show its
  /// units, answers and default flag names; every property has a setter, so a caller can replace
  /// any text after construction.
  /// </summary>
  public class DefaultLocalizationProvider : ILocalizationProvider
  {
    public DefaultLocalizationProvider()
    {
      LanguageCode = "EN";
      PersonDayUnitText = "PD";
      PublicHolidaysText = "Public holidays";
      YesText = "Yes";
      NoText = "No";
      DefaultActivityFlag1Name = "Flag 1";
      DefaultActivityFlag2Name = "Flag 2";
      DefaultDayFlag1Name = "Flag 1";
      DefaultDayFlag2Name = "Flag 2";
      DefaultCurrentProjectText = "Current project";
    }

    public string LanguageCode { get; set; }

    /// <summary>
    /// A new one-element array on each call, so a caller that changes it does not change later
    /// results; LanguageCode can still be set to another code while this list stays "EN" only.
    /// </summary>
    public string[] SupportedLanguageCodes
    {
      get { return new[] { "EN" }; }
    }

    public string PersonDayUnitText { get; set; }
    public string PublicHolidaysText { get; set; }
    public string YesText { get; set; }
    public string NoText { get; set; }
    public string DefaultActivityFlag1Name { get; set; }
    public string DefaultActivityFlag2Name { get; set; }
    public string DefaultDayFlag1Name { get; set; }
    public string DefaultDayFlag2Name { get; set; }
    public string DefaultCurrentProjectText { get; set; }

    /// <summary>
    /// The id comes back unchanged, so a caller gets the raw work type id where a localized name
    /// would go; the four methods below do the same for their ids.
    /// </summary>
    public string GetWorkTypeName( string workTypeId ) { return workTypeId; }
    public string GetCollaborationTypeName( string collaborationTypeId ) { return collaborationTypeId; }
    public string GetLeaveTypeName( string leaveTypeId ) { return leaveTypeId; }
    public string GetFavoriteActivityTitle( string favoriteActivityId ) { return favoriteActivityId; }
    public string GetSidePaneTabDescriptorTitle( string sidePaneTabDescriptorId ) { return sidePaneTabDescriptorId; }
    /// <summary>
    /// The enum member's name stands in for the weekday name, e.g. TipDayOfWeek.Monday gives
    /// "Monday".
    /// </summary>
    public string GetWeekdayName( TipDayOfWeek tipDayOfWeek ) { return tipDayOfWeek.ToString(); }
  }
}
