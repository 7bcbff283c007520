/*
 * Holds the single Entries property's fixed GUID-formatted Id and its Name string for preferences
 * sections.
 */
namespace FenteNor.Latte.Model.Constants
{
	/// <summary>
	/// Constants used on UserPreferencesSection Entities.
	/// </summary>
	public static class UserPreferencesSectionConstants
	{
		public const string IdEntries = "0AAC6999-A4B9-4469-B660-B6544439276C";

		public const string NameEntries = "Entries";
	}
}
