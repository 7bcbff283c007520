/*
 * Language code constants for localizable strings: three two-letter uppercase codes plus a Default
 * entry.
 */
namespace FenteNor.Cafe.Model
{
  public static class WellKnownLanguageCodes
  {
    public const string Default = "";
    public const string English = "EN";
    public const string German = "DE";
    public const string French = "FR";
  }
}
