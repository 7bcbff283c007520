/*
 * Gives a preferences entry's Value and DataType properties each a fixed GUID-formatted Id string
 * and a matching Name string.
 */
namespace FenteNor.Latte.Model.Constants
{
	/// <summary>
	/// Constants used on UserPreferencesEntry Entities.
	/// </summary>
	public static class UserPreferencesEntryConstants
	{
		public const string IdValue = "FC5AB966-80C0-4057-B729-CE9D3896F41B";
		public const string IdDataType = "93306764-AB4C-4B04-815B-1FFA09D5E70C";

		public const string NameValue = "Value";
		public const string NameDataType = "DataType";
	}
}
