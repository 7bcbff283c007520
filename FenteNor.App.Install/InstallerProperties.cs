/*
 * Turns the installer's parameters into typed settings: port, two-letter language code, version
 * text, MSI UI level and whether to delete sync status. Each property starts at a default and is
 * overwritten only by a recognised key whose value converts; conversion errors are caught and
 * ignored, so the default stays.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;

namespace FenteNor.App.Install {
  public class InstallerProperties {
    private const string ParameterNamePortNumber = "portnumber";
    private const string ParameterNameProductLanguage = "productlanguage";
    private const string ParameterNameVersion = "version";
    private const string ParameterNameUILevel = "uilevel";
    private const string ParameterNameDeleteSyncStatus = "deletesyncstatus";

    public int PortNumber { get; private set; }
    public string LanguageCode { get; private set; }
    public string VersionNumberAsString { get; private set; }
    public MsiUILevel UILevel { get; private set; }
    public bool DeleteSyncStatus { get; private set; }

    /// <summary>
    /// StringDictionary stores keys in lower case, so the lowercase constants match however the
    /// caller cased them; unknown keys are ignored.
    /// </summary>
    public InstallerProperties(StringDictionary parameters) {
      PortNumber = WelraLinServerConstants.DefaultPortNumber;
      LanguageCode = "EN";
      VersionNumberAsString = "";
      UILevel = MsiUILevel.Default;
      DeleteSyncStatus = false;

      foreach (DictionaryEntry entry in parameters) {
        var key = entry.Key as string;
        var value = entry.Value as string;

        if (!string.IsNullOrEmpty(value.ToLower())) {
          try {
            switch (key) {
              case ParameterNamePortNumber:
                PortNumber = Convert.ToInt32(value);
                break;
              case ParameterNameProductLanguage:
                // The value is a numeric Windows locale id, e.g. 1031 gives culture de-DE and so
                // "DE".
                var productLanguage = Convert.ToInt32(value);
                LanguageCode = MapLocaleIdToLanguageCode(productLanguage);
                break;
              case ParameterNameVersion:
                VersionNumberAsString = value;
                break;
              case ParameterNameUILevel:
                // Enum.Parse takes a name or a number, e.g. "Full" or "5"; text that matches
                // neither throws and leaves Default.
                UILevel = (MsiUILevel)Enum.Parse(typeof(MsiUILevel), value);
                break;
              case ParameterNameDeleteSyncStatus:
                // Only the exact string "1" turns deletion on.
                DeleteSyncStatus = value.Equals("1");
                break;
            }
          }
          catch {
          }
        }
      }
    }

    /// <summary>
    /// Keeps the first two letters of the culture name in upper case. An unknown id makes
    /// CultureInfo throw, which the constructor's catch absorbs, leaving "EN".
    /// </summary>
    private string MapLocaleIdToLanguageCode(int localeId) {
      var languageCode = "EN";
      var cultureInfo = new CultureInfo(localeId);
      if (cultureInfo != null) {
        languageCode = cultureInfo.Name.Substring(0, 2).ToUpper();
      }
      return languageCode;
    }
  }
}
