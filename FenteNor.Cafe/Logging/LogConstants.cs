/*
 * Fixed names for the log folder and the log file suffix, plus a default size limit in bytes.
 */
namespace FenteNor.Cafe.Logging
{
  public static class LogConstants
  {
    #region Constants

    public const string LogFolderName = "Logging";
    public const string LogFileNameEnding = ".log.txt";

    public const int DefaultMaxLogFileSize = 10000000; // 10 MB

    #endregion Constants
  }
}
