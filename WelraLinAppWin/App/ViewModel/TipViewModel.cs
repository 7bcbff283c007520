/*
 * Holds the application's shared state for data binding. One process-wide instance lazily loads
 * the latte model, the sync server model and the sync server, and exposes enable and start
 * switches, logging and error state as notifying properties. The models and the server sit in
 * static fields, and each is loaded at most once, on first read. A load failure leaves its field
 * null and sets LastErrorCode, which turns HasError on and blocks the server switches. Setters
 * change the server, confirm the result by re-reading it, and only then raise change
 * notifications, including for dependent properties.
 */
using System;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using FenteNor.Cafe.Logging;
using FenteNor.App.Server;
using FenteNor.Sync.Model;
using FenteNor.Latte.Model;
using FenteNor.App.Localization;

namespace FenteNor.App.ViewModel
{
    public class TipViewModel : INotifyPropertyChanged
    {
        #region Constants

        /// <summary>
        /// Names passed to NotifyPropertyChanged; each must match its property name exactly or
        /// bound views will not refresh.
        /// </summary>
        public const string PropertyNameResources = "Resources";
        public const string PropertyNameHasError = "HasError";
        public const string PropertyNameIsLoggingEnabled = "IsLoggingEnabled";
        public const string PropertyNameLogFileExists = "LogFileExists";

        public const string PropertyNameSyncServerEnabled = "SyncServerEnabled";
        public const string PropertyNameSyncServerStarted = "SyncServerStarted";
        public const string PropertyNameSyncServerStartable = "SyncServerStartable";

        /// <summary>
        /// Every loader stores this in LastErrorCode on failure; MainWindow also uses it as a
        /// resource key for the tooltip message.
        /// </summary>
        public const string ErrorCodeInitializationFailed = "ErrorCodeInitializationFailed";

        #endregion

        #region Member variables

        /// <summary>
        /// Static fields are shared by every instance, so a TipViewModel created elsewhere, for
        /// example from XAML, sees the same models and server.
        /// </summary>
        static TipViewModel instance;
        static string dataFolderFullName;
        /// <summary>
        /// Each loaded flag is set before its loader runs, so a load that returns null is not
        /// retried, and a re-entrant read during loading returns null instead of recursing.
        /// </summary>
        static bool latteModelLoaded = false;
        static ILatteModel latteModel;
        static bool syncServerModelLoaded = false;
        static ISyncServerModel syncServerModel;
        static bool syncServerLoaded = false;
        static WelraLinServer syncServer;

        /// <summary>
        /// Per-instance, unlike the models and server; it is created in the constructor.
        /// </summary>
        LogRegistry logRegistry;
        string lastErrorCode;

        #endregion

        #region Constructor

        public TipViewModel()
        {
            // Every construction replaces the singleton, so Instance returns the most recently
            // created object.
            instance = this;
            // Backs IsLoggingEnabled; the two registry key paths are passed to LogRegistry as
            // given.
            logRegistry = new LogRegistry("SOFTWARE\\FenteNor\\WelraLinAppWin", "SOFTWARE\\FenteNor");
        }

        #endregion

        #region Singleton

        public static TipViewModel Instance
        {
            get
            {
                // Locking on the type object means concurrent first reads create only one
                // instance; the public constructor does not take this lock.
                lock (typeof(TipViewModel))
                {
                    if (instance == null)
                    {
                        instance = new TipViewModel();
                    }
                    return instance;
                }
            }
        }

        #endregion

        #region Properties

        #region DataFolderFullName

        /// <summary>
        /// Must be set before LatteModel is first read; after that the model is cached and a new
        /// folder has no effect.
        /// </summary>
        public string DataFolderFullName
        {
            get { return dataFolderFullName; }

            set { dataFolderFullName = value; }
        }

        #endregion

        #region LatteModel

        /// <summary>
        /// Checks the field without triggering a load, unlike reading LatteModel.
        /// </summary>
        public bool HasLatteModel // Optimization
        {
            get { return !(latteModel == null); }
        }

        public ILatteModel LatteModel
        {
            get
            {
                // Example: if the first read's load fails, the flag is set, null is stored and
                // returned, and every later read returns null without loading again.
                if (latteModel == null && !latteModelLoaded)
                {
                    latteModelLoaded = true;
                    latteModel = LoadLatteModel();
                }
                return latteModel;
            }
            set
            {
                // Assigning null here does not reset the loaded flag, so no reload follows.
                latteModel = value;
                // No need to notify for properties that won't change unless the model itself changes
            }
        }

        #endregion

        #region SyncServerModel

        public bool HasSyncServerModel // Optimization
        {
            get { return !(syncServerModel == null); }
        }

        public ISyncServerModel SyncServerModel
        {
            get
            {
                // Same load-once pattern as LatteModel.
                if (syncServerModel == null && !syncServerModelLoaded)
                {
                    syncServerModelLoaded = true;
                    syncServerModel = LoadSyncServerModel();
                }
                return syncServerModel;
            }
            set
            {
                syncServerModel = value;
                // No need to notify for properties that won't change unless the model itself changes
            }
        }

        #endregion

        #region Resources

        public TipResources Resources
        {
            // Delegates to the localization provider on every read; NotifyLanguageCodeChanged
            // raises this name so bindings pick up a new language.
            get { return LocalizationProvider.Instance.Resources; }
        }

        #endregion

        #region SyncServer

        public WelraLinServer SyncServer
        {
            get
            {
                // Same load-once pattern; loading the server also loads SyncServerModel if it has
                // not been read yet.
                if (syncServer == null && !syncServerLoaded)
                {
                    syncServerLoaded = true;
                    syncServer = LoadSyncServer();
                }
                return syncServer;
            }
            set
            {
                syncServer = value;
            }
        }

        public bool SyncServerEnabled
        {
            get
            {
                // False when the server failed to load.
                return
                    (SyncServer != null) &&
                    (SyncServer.Enabled);
            }
            set
            {
                bool syncServerEnabled = value;

                // Captured before the change so that afterwards only the dependent properties
                // whose values actually changed are announced.
                bool lastSyncServerStarted = this.SyncServerStarted;
                bool lastSyncServerStartable = this.SyncServerStartable;

                // Does nothing while an error is recorded or when the requested state already
                // holds; SyncServer must be non-null here.
                if (!HasError && (SyncServer.Enabled != syncServerEnabled))
                {
                    if (value)
                    {
                        SyncServer.Enable();
                    }
                    else
                    {
                        SyncServer.Disable();
                    }
                    // The sync server model is committed after every enable or disable attempt.
                    SyncServerModel.Commit();

                    // Re-reads the server; if Enable or Disable did not take effect, no
                    // notification is raised and bindings keep the old value.
                    if (SyncServer.Enabled == syncServerEnabled) // Success
                    {
                        NotifyPropertyChanged(PropertyNameSyncServerEnabled);
                        // Example: enabling a stopped server leaves Started false but turns
                        // Startable from false to true, so only Startable is announced.
                        if (lastSyncServerStarted != this.SyncServerStarted)
                        {
                            NotifyPropertyChanged(PropertyNameSyncServerStarted);
                        }
                        if (lastSyncServerStartable != this.SyncServerStartable)
                        {
                            NotifyPropertyChanged(PropertyNameSyncServerStartable);
                        }
                    }
                }
            }
        }

        public bool SyncServerStartable
        {
            get
            {
                // True only with a loaded server, no error, enabled and not running; for example,
                // enabled and stopped gives true, and after Start it becomes false.
                return (SyncServer != null) && !HasError && SyncServerEnabled && (!SyncServerStarted);
            }
        }

        public bool SyncServerStarted
        {
            get
            {
                // Reports false whenever an error is recorded, even if the server itself is
                // running.
                return
                    (SyncServer != null) &&
                    !HasError &&
                    (SyncServer.Enabled) &&
                    (SyncServer.Started);
            }
            set
            {
                bool syncServerStarted = value;

                // Starting or stopping requires no error and an enabled server; requesting the
                // current state does nothing.
                if (!HasError && SyncServer.Enabled && (SyncServer.Started != syncServerStarted))
                {
                    if (value)
                    {
                        SyncServer.Start();
                    }
                    else
                    {
                        SyncServer.Stop();
                    }

                    if (SyncServer.Started == syncServerStarted) // Success
                    {
                        // For an enabled server with no error, Startable is the negation of
                        // Started, so both flip together.
                        NotifyPropertyChanged(PropertyNameSyncServerStarted);
                        NotifyPropertyChanged(PropertyNameSyncServerStartable);
                    }
                }
            }
        }

        #endregion

        #region LastErrorCode

        public string LastErrorCode
        {
            get { return lastErrorCode; }
            set
            {
                // Notifies only on a real change; assigning the same code twice is silent.
                if (lastErrorCode != value)
                {
                    lastErrorCode = value;
                    // HasError, SyncServerStarted and SyncServerStartable all depend on the error
                    // state, so all three are announced.
                    NotifyPropertyChanged(PropertyNameHasError);
                    NotifyPropertyChanged(PropertyNameSyncServerStarted);
                    NotifyPropertyChanged(PropertyNameSyncServerStartable);
                }
            }
        }

        public bool HasError
        {
            // Null and empty both mean no error, so assigning either clears the error state.
            get { return !string.IsNullOrEmpty(LastErrorCode); }
        }

        #endregion

        #region IsLoggingEnabled

        public bool IsLoggingEnabled
        {
            // Read through LogRegistry on every access, not cached here.
            get { return logRegistry.IsLoggingEnabled; }
            set
            {
                // Comparing with the current setting means an unchanged value writes nothing and
                // raises nothing.
                if (value != this.IsLoggingEnabled)
                {
                    logRegistry.IsLoggingEnabled = value;

                    NotifyPropertyChanged(PropertyNameIsLoggingEnabled);
                }
            }
        }

        #endregion

        #region LogFileExists

        public bool LogFileExists
        {
            get
            {
                // Computed on each read and never announced by this class on its own; callers
                // raise PropertyNameLogFileExists when bindings should re-check.
                return (File.Exists(Log.LogWriter.FileFullName));
            }
        }

        #endregion

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            // No-op when nothing is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void NotifyLanguageCodeChanged()
        {
            if (PropertyChanged != null)
            {
                // Announces Resources so bindings re-read LocalizationProvider.Instance.Resources
                // after a language change.
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyNameResources));
            }
        }

        #endregion

        #region Private Methods

        #region LoadLatteModel

        private ILatteModel LoadLatteModel()
        {
            // The token from WriteEnter pairs this call's enter, error and leave log entries.
            int token = Log.WriteEnter(MethodBase.GetCurrentMethod());

            ILatteModel latteModel = null;

            try
            {
                // The configured folder is used only if it is set and exists; otherwise the model
                // is created with a null location.
                if ((DataFolderFullName != null) && Directory.Exists(DataFolderFullName))
                {
                    Log.Write(LogImportance.Medium, "Using data folder '" + DataFolderFullName + "'.");
                    latteModel = LatteModelWinXml.Create(DataFolderFullName, true, null, false);
                }
                else
                {
                    latteModel = LatteModelWinXml.Create(null);
                }

                {
                    // Validation is switched off for this model before the commit check.
                    latteModel.ValidationMode = FenteNor.Cafe.Model.Validation.ValidationMode.None;
                    // If the freshly created model already reports changes anywhere in its tree,
                    // they are committed straight away.
                    if (latteModel.ModifiedRecursive)
                    {
                        latteModel.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write(LogImportance.Error, "Loading latte model failed.");
                Log.Write(e, token);
                // The method still returns, possibly with a null model; the error code is what
                // signals the failure.
                LastErrorCode = ErrorCodeInitializationFailed;
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), token);
            return latteModel;
        }
        #endregion

        #region LoadSyncServerModel

        private ISyncServerModel LoadSyncServerModel()
        {
            int token = Log.WriteEnter(MethodBase.GetCurrentMethod());

            ISyncServerModel syncServerModel = null;

            try
            {
                syncServerModel = SyncServerModelWinXml.Create();

                {
                    // Same commit-if-modified step as LoadLatteModel, without changing the
                    // validation mode.
                    if (syncServerModel.ModifiedRecursive)
                    {
                        syncServerModel.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write(LogImportance.Error, "Loading sync server model failed.");
                Log.Write(e, token);
                LastErrorCode = ErrorCodeInitializationFailed;
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), token);
            return syncServerModel;
        }

        #endregion

        #region LoadSyncServer

        private WelraLinServer LoadSyncServer()
        {
            int token = Log.WriteEnter(MethodBase.GetCurrentMethod());

            WelraLinServer syncServer = null;

            try
            {
                // Default host name, kept unless stored settings give a non-empty server address.
                string serverName = "localhost";

                // This read loads the model if needed; if that load failed, the null model makes
                // the next line throw and the catch below records the error.
                ISyncServerModel syncServerModel = SyncServerModel;
                ISyncServerSetupSettings syncServerSetupSettings = SyncServerModel.SetupSettings;
                ISyncServerSettings syncServerSettings = syncServerModel.Settings;

                // Missing setup settings are only logged; the server is still built, with null
                // setup settings.
                if (syncServerSetupSettings == null)
                {
                    Log.Write(LogImportance.Medium, "No setup settings found.");
                }

                if ((syncServerSettings != null) && !string.IsNullOrEmpty(syncServerSettings.ServerIpAddress))
                {
                    serverName = syncServerSettings.ServerIpAddress;
                }

                syncServer = new WelraLinServer(syncServerSetupSettings, serverName, "FenteNor");

                // Optimization: No need to wait until the server is needed, save initial server name
                if (syncServerSettings == null)
                {
                    // Runs only when no settings exist; existing settings are left untouched.
                    syncServerSettings = syncServerModel.CreateSettings();
                    syncServerSettings.ServerIpAddress = serverName;
                    syncServerModel.Settings = syncServerSettings;
                }
            }
            catch (Exception e)
            {
                Log.Write(LogImportance.Error, "Loading sync server failed.");
                Log.Write(e, token);
                // If the failure happens after construction, the already created server is still
                // returned.
                LastErrorCode = ErrorCodeInitializationFailed;
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), token);
            return syncServer;
        }

        #endregion

        #endregion
    }
}
