/*
 * Pairs each user-preferences property with a fixed GUID-formatted Id string and a Name string
 * holding the property name as written.
 */
namespace FenteNor.Latte.Model.Constants
{
	/// <summary>
	/// Constants used on UserPreferences Entities.
	/// </summary>
	public static class UserPreferencesConstants
	{
		/// <summary>
		/// Being const, these values are compiled into callers, so editing one needs those callers
		/// rebuilt.
		/// </summary>
		public const string IdSections = "183EF49F-2F2C-4DA1-8D4D-C624ED4725A2";
		public const string IdVersionNumber = "14F4E90A-CA8F-488B-AE45-4B1C9643F6DA";
		public const string IdProductCodeNumber = "915654AF-712B-4213-B894-BE24FFAE6679";
		public const string IdProductCode = "489DF4C5-52C4-4246-B00B-C1EC601FBCBA";

		public const string NameSections = "Sections";
		public const string NameVersionNumber = "VersionNumber";
		public const string NameProductCodeNumber = "ProductCodeNumber";
		public const string NameProductCode = "ProductCode";
	}
}
