/*
 * Registry key and value names; the full names are subkey paths under a hive, such as the
 * HKEY_CURRENT_USER lookup the model performs.
 */
namespace FenteNor.Latte.Windows
{
  public static class LatteRegistryConstants
  {
    public const string KeyNameFenteNor = "FenteNor";
    public const string KeyNameTipDesk = "TipDesk";
    public const string KeyNameTipDeskSync = "TipDeskSync";

    public const string KeyFullNameFenteNor = @"SOFTWARE\FenteNor";
    public const string KeyFullNameTipDesk = @"SOFTWARE\FenteNor\TipDesk";
    public const string KeyFullNameTipDeskSync = @"SOFTWARE\FenteNor\TipDeskSync";

    public const string ValueNameInstallPath = "InstallPath";
    /// <summary>
    /// Holds a full preferences path or a bare file name.
    /// </summary>
    public const string ValueNamePreferencesFileName = "PreferencesFile";
  }
}
