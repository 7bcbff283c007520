/*
 * Starts and stops the WPF application that controls the sync service. OnStartup first sets up the
 * log writer, because every later Log.Write call uses it, and then applies the saved language
 * unless the app is in command-line mode. It then reads the command-line options and changes the
 * sync server's enabled and started state through the shared TipViewModel singleton. With no
 * options at all, it starts the service. OnExit commits the sync server model and disposes the log
 * writer that OnStartup created.
 */
using System;
using System.Diagnostics;
using FenteNor.Cafe.Logging;
using System.Windows;
using FenteNor.Cafe.Security;
using FenteNor.App.Localization;
using FenteNor.App.Views;
using FenteNor.Sync.Model;
using FenteNor.Sync.Service;
using FenteNor.App.ViewModel;
using System.IO;
using System.Reflection;
using FenteNor.Cafe.Platform;

namespace FenteNor.App
{
    /// <summary>
    /// Wpf Windows application object for the main program "WelraLinAppWin".
    ///
    /// The app can be executed with the following command line arguments
    /// parameters:
    /// -dd {data folder full name} to overwrite the data folder
    /// -start to start the service
    /// -stop to stop the service
    /// -enable to enable the service
    /// -disable to disable the service
    ///
    /// The app can also be executed manually.
    /// </summary>
    public partial class TipApp : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The first argument gets an "Admin" suffix when the process is elevated, so elevated
            // and normal runs give the log writer different names.
            Log.LogWriter = new LogWriterWin(
                "WelraLinAppWin" + (SecurityHelper.HasAdministratorPrivileges ? "Admin" : ""), 
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FenteNor"),
                "SOFTWARE\\FenteNor",
                "WelraLinAppWin",
                new PlatformProvider());
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The version comes from the file version resource of the running assembly's file. For
            // example, product version 2.5.1234 logs "WelraLinAppWin version 2.5 build 1234
            // started."
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
            Log.Write(
                LogImportance.Minor,
                string.Format("{0} version {1}.{2} build {3} started.",
                "WelraLinAppWin",
                fileVersionInfo.ProductMajorPart,
                fileVersionInfo.ProductMinorPart,
                fileVersionInfo.ProductBuildPart));
            if (SecurityHelper.HasAdministratorPrivileges)
            {
                Log.Write(LogImportance.Normal, "Running with administrator privileges");
            }

            // StartupUri has not been changed yet at this point, so this compares the initial
            // value. The language is applied only outside command-line mode and is left as it is
            // when SetupSettings is null.
            if (StartupUri != ViewConstants.MainWindowCommandLineMode)
            {
                // Get language code from the sync server model and set the languageCode
                // in the LocalizationProvider.
                var syncServerModel = TipViewModel.Instance.SyncServerModel;
                ISyncServerSetupSettings setupSettings = syncServerModel.SetupSettings;
                if (setupSettings != null)
                {
                    LocalizationProvider.Instance.LanguageCode = setupSettings.LanguageCode;
                }
            }

            // Check command-line arguments
            CommandLineInfo commandLineInfo = new CommandLineInfo(e.Args);
            // If no options are given, the else branch starts the service by default.
            if (commandLineInfo.HasOptions)
            {
                // The data folder is set on both the view model and the service's static property
                // before any enable, disable, start or stop option is handled.
                if (!string.IsNullOrEmpty(commandLineInfo.DataFolderFullName))
                {
                    Log.Write(LogImportance.Normal, "Applying command line option -dd '" + commandLineInfo.DataFolderFullName + "'");
                    TipViewModel.Instance.DataFolderFullName = commandLineInfo.DataFolderFullName;
                    WelraLinService.DataFolderFullName = commandLineInfo.DataFolderFullName;
                }

                if (commandLineInfo.HasEnableOption)
                {
                    Log.Write(LogImportance.Normal, "Executing command line parameter -enable");
                    // Shutdown does not return from this method, so the later option checks still
                    // run. With "-enable -disable", the server is enabled and then disabled.
                    StartupUri = ViewConstants.MainWindowCommandLineMode;
                    Enable();
                    Shutdown();
                }

                if (commandLineInfo.HasDisableOption)
                {
                    Log.Write(LogImportance.Normal, "Executing command line parameter -disable");
                    StartupUri = ViewConstants.MainWindowCommandLineMode;
                    Disable();
                    Shutdown();
                }

                if (commandLineInfo.HasStartOption)
                {
                    Log.Write(LogImportance.Normal, "Executing command line parameter -start");
                    Start();
                }

                if (commandLineInfo.HasStopOption)
                {
                    Log.Write(LogImportance.Normal, "Executing command line parameter -stop");
                    Stop();
                }
            }
            else
            {
                Log.Write(LogImportance.Normal, "Starting service.");
                Start();
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // The model is committed on every exit, including command-line runs.
            TipViewModel.Instance.SyncServerModel.Commit();
            Log.Write(LogImportance.Minor, string.Format("{0} stopped.", "WelraLinAppWin"));
            // The writer is disposed only after the "stopped" message, and nothing may be logged
            // after this point.
            Log.LogWriter.Dispose();
            base.OnExit(e);
        }

        private void Enable()
        {
            // Setting the flag only when it is false makes a repeated -enable do nothing.
            if (!TipViewModel.Instance.SyncServerEnabled)
            {
                TipViewModel.Instance.SyncServerEnabled = true;
            }
        }

        private void Disable()
        {
            // Unlike Enable, this also requires SyncServer to be non-null.
            if (TipViewModel.Instance.SyncServer != null && TipViewModel.Instance.SyncServerEnabled)
            {
                TipViewModel.Instance.SyncServerEnabled = false;
            }
        }

        private void Start()
        {
            // Start does nothing unless the view model reports the server as startable.
            if (TipViewModel.Instance.SyncServerStartable)
            {
                TipViewModel.Instance.SyncServerStarted = true;
            }
        }

        private void Stop()
        {
            // Stop only clears the flag when the server is running, so stopping an idle server
            // does nothing.
            if (TipViewModel.Instance.SyncServerStarted)
            {
                TipViewModel.Instance.SyncServerStarted = false;
            }
        }
    }
}
