/*
 * Logging switches in HKEY_CURRENT_USER, as DWORD values "LoggingEnabled" (0 or 1) and "LogLevel"
 * (LogLevel flags). Each is read from the application key, or from the common key when the
 * application key lacks it; only LoggingEnabled is written, always into the application key.
 */
using System;
using System.Reflection;
using Microsoft.Win32;

namespace FenteNor.Cafe.Logging
{
  public class LogRegistry
  {
    #region Constants

    public const string LoggingEnabledValueName = "LoggingEnabled";
    public const string LogLevelValueName = "LogLevel";

    public const LogLevel DefaultLogLevel = LogLevel.Errors | LogLevel.Warnings | LogLevel.EnterLeave | LogLevel.Info;

    #endregion Constants

    #region Member Variables

    private string appKeyPath;
    private string commonKeyPath;

    #endregion Member Variables

    #region Constructor

    /// <summary>
    /// Key paths are relative to HKEY_CURRENT_USER, for example "SOFTWARE\\FenteNor\\WelraLinAppWin"
    /// and "SOFTWARE\\FenteNor".
    /// </summary>
    public LogRegistry( string appKeyPath, string commonKeyPath )
    {
      this.appKeyPath = appKeyPath;
      this.commonKeyPath = commonKeyPath;
    }

    #endregion Constructor

    #region Properties

    /// <summary>
    /// A log writer reads this once when it is created, so a change applies from the next start.
    /// </summary>
    public bool IsLoggingEnabled
    {
      get { return Convert.ToInt32( ReadValue( LoggingEnabledValueName, 0 ) ) != 0; }
      set
      {
        int id = Log.WriteEnter( MethodBase.GetCurrentMethod() );
        Log.WriteInput( "value", value );

        using( RegistryKey key = Registry.CurrentUser.CreateSubKey( appKeyPath ) )
        {
          key.SetValue( LoggingEnabledValueName, value ? 1 : 0, RegistryValueKind.DWord );
        }

        Log.WriteLeave( MethodBase.GetCurrentMethod(), id );
      }
    }

    public LogLevel LogLevel
    {
      get { return (LogLevel)Convert.ToInt32( ReadValue( LogLevelValueName, (int)DefaultLogLevel ) ); }
    }

    #endregion Properties

    #region Methods

    private object ReadValue( string name, object defaultValue )
    {
      foreach( string keyPath in new[] { appKeyPath, commonKeyPath } )
      {
        using( RegistryKey key = keyPath == null ? null : Registry.CurrentUser.OpenSubKey( keyPath ) )
        {
          object value = key?.GetValue( name );
          if( value != null )
          {
            return value;
          }
        }
      }

      return defaultValue;
    }

    #endregion Methods
  }
}
