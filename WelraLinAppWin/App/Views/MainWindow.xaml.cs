/*
 * Drives the tray window. It animates the taskbar icon while sync runs are in progress or an
 * initialization error is recorded, and turns tray menu clicks into changes on the shared
 * TipViewModel. A 500 ms DispatcherTimer alternates between the two icons of the selected list;
 * sync service events and the view model's HasError notification choose which list runs. Enable
 * and disable go straight through the view model for administrators; otherwise the same executable
 * is relaunched elevated with a command-line switch, and the view model is refreshed afterwards.
 * Advanced and Help items manage the log file and open dialogs or documentation.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using FenteNor.App.Localization;
using FenteNor.App.ViewModel;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Security;
using FenteNor.Cafe.Util;
using FenteNor.Cafe.Windows;
using FenteNor.Sync.Service;
using Application = System.Windows.Application;

namespace FenteNor.App.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Shown when no animation runs, and also the first frame of the progress animation.
        /// </summary>
        Icon icon; // Default icon
        List<Icon> iconsProgress = new List<Icon>(); // Icons for animation
        List<Icon> iconsError = new List<Icon>(); // Icons for animation
        /// <summary>
        /// Points at iconsProgress or iconsError; it is null until an animation starts, and the
        /// tick handler indexes it.
        /// </summary>
        List<Icon> icons; // Currently selected icons for animation
        /// <summary>
        /// Alternates between 0 and 1, so each list needs at least two icons.
        /// </summary>
        int iconIndex;
        DispatcherTimer dispatcherTimer = new DispatcherTimer();

        #region Constructor

        public MainWindow()
        {
            InitializeComponent();
            // Needs the menu items created by InitializeComponent.
            UpdateShieldMenuIcon();

            dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            // Each tick shows the other frame, so a full two-frame cycle takes one second.
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);

            Stream iconStream = null;
            Icon icon = null;

            // Progress frames are this default icon and then the 000 icon; error frames are the
            // error icon and then the same 000 icon.
            iconStream = Application.GetResourceStream(new Uri("/App/Icons/WelraLinAppWin100.ico", UriKind.Relative)).Stream;
            icon = StreamToIcon(iconStream);
            this.icon = icon;
            iconsProgress.Add(icon);

            iconStream = Application.GetResourceStream(new Uri("/App/Icons/WelraLinAppWinError.ico", UriKind.Relative)).Stream;
            iconsError.Add(StreamToIcon(iconStream));

            iconStream = Application.GetResourceStream(new Uri("/App/Icons/WelraLinAppWin000.ico", UriKind.Relative)).Stream;
            icon = StreamToIcon(iconStream);
            iconsProgress.Add(icon);
            iconsError.Add(icon);

            WelraLinService.SyncRunStarted += new EventHandler(WelraLinService_SyncRunStarted);
            WelraLinService.SyncRunStopped += new EventHandler(WelraLinService_SyncRunStopped);

            // An error recorded before this subscription raised no event here, so the check below
            // starts the error animation for it.
            TipViewModel.Instance.PropertyChanged += new PropertyChangedEventHandler(Instance_PropertyChanged);

            if (!string.IsNullOrEmpty(TipViewModel.Instance.LastErrorCode))
            {
                StartErrorIconAnimation(TipViewModel.Instance.LastErrorCode);
            }
        }

        #endregion

        #region App

        private void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only when HasError is announced and an error code is currently set.
            if ((e.PropertyName == TipViewModel.PropertyNameHasError) && !string.IsNullOrEmpty(TipViewModel.Instance.LastErrorCode))
            {
                StartErrorIconAnimation(TipViewModel.Instance.LastErrorCode);
            }
        }

        private Icon StreamToIcon(Stream iconStream)
        {
            // At 96 DPI the system small-icon size is requested from the icon file; at other DPI
            // the Icon constructor picks its default size.
            if (Win32.Dpi == 96)
            {
                int cx = Convert.ToInt32(SystemParameters.SmallIconWidth);
                int cy = Convert.ToInt32(SystemParameters.SmallIconHeight);
                return new Icon(iconStream, cx, cy);
            }
            else
            {
                return new Icon(iconStream);
            }
        }
        #endregion

        #region WelraLinService

        private void WelraLinService_SyncRunStopped(object sender, EventArgs e)
        {
            StopIconAnimation();
        }

        private void WelraLinService_SyncRunStarted(object sender, EventArgs e)
        {
            StartProgressIconAnimation();
        }

        #endregion

        #region StartIconAnimation
        private void StartErrorIconAnimation(string errorCode)
        {
            if (!string.IsNullOrEmpty(errorCode))
            {
                // Stopping first restarts the interval when switching lists in the middle of an
                // animation.
                dispatcherTimer.Stop();

                icons = iconsError;

                string toolTipText = TipResources.ApplicationTitle;
                // The error code doubles as a resource key; if no string exists for it, the
                // tooltip shows only the application title, otherwise "title - message".
                string message = TipResources.ResourceManager.GetString(errorCode);
                if (!string.IsNullOrEmpty(message))
                {
                    toolTipText += " - " + message;
                }
                taskbarIcon.ToolTipText = toolTipText;

                dispatcherTimer.Start();
            }
        }

        private void StartProgressIconAnimation()
        {
            dispatcherTimer.Stop();

            icons = iconsProgress;

            dispatcherTimer.Start();
        }
        #endregion

        #region StopIconAnimation
        private void StopIconAnimation()
        {
            dispatcherTimer.Stop();
            // Restores the default icon, whichever frame was showing.
            taskbarIcon.Icon = icon;
        }
        #endregion

        #region dispatcherTimer_Tick
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Example: index 0 becomes 1 and shows the list's second icon; the next tick shows the
            // first again.
            iconIndex = (iconIndex == 0) ? 1 : 0;
            taskbarIcon.Icon = icons[iconIndex];
        }
        #endregion

        #region Menu Event Handlers

        private void menuItemStart_Click(object sender, RoutedEventArgs e)
        {
            int token = Log.WriteEnter(MethodBase.GetCurrentMethod());

            // The setter also requires an enabled server and no error, so this may change nothing.
            if (!TipViewModel.Instance.SyncServerStarted)
            {
                TipViewModel.Instance.SyncServerStarted = true;
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), token);
        }

        private void menuItemStop_Click(object sender, RoutedEventArgs e)
        {
            int token = Log.WriteEnter(MethodBase.GetCurrentMethod());

            if ((TipViewModel.Instance.SyncServer != null) && TipViewModel.Instance.SyncServerStarted)
            {
                TipViewModel.Instance.SyncServerStarted = false;
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), token);
        }

        private void menuItemEnable_Click(object sender, RoutedEventArgs e)
        {
            int token = Log.WriteEnter(MethodBase.GetCurrentMethod());

            // Administrators change the state in-process through the view model setter, which
            // commits and notifies.
            if (SecurityHelper.HasAdministratorPrivileges)
            {
                TipViewModel.Instance.SyncServerEnabled = true;
            }
            else
            {
                // Otherwise an elevated copy of this program does the work. This call blocks until
                // that copy exits; then the enabled state is re-read and notifications are raised
                // by hand, because the setter was bypassed.
                ElevatedExecute("-enable");
                TipViewModel.Instance.SyncServer.RefreshEnabled();
                TipViewModel.Instance.NotifyPropertyChanged(TipViewModel.PropertyNameSyncServerEnabled);
                TipViewModel.Instance.NotifyPropertyChanged(TipViewModel.PropertyNameSyncServerStartable);
            }

            // Re-applied after the change because the menu items' IsEnabled may have changed.
            UpdateShieldMenuIcon();

            Log.WriteLeave(MethodBase.GetCurrentMethod(), token);
        }

        private void menuItemDisable_Click(object sender, RoutedEventArgs e)
        {
            int token = Log.WriteEnter(MethodBase.GetCurrentMethod());

            // A running server is stopped before it is disabled.
            if ((TipViewModel.Instance.SyncServer != null) && TipViewModel.Instance.SyncServerStarted)
            {
                TipViewModel.Instance.SyncServerStarted = false;
            }

            if (SecurityHelper.HasAdministratorPrivileges)
            {
                TipViewModel.Instance.SyncServerEnabled = false;
            }
            else
            {
                ElevatedExecute("-disable");
                TipViewModel.Instance.SyncServer.RefreshEnabled();
                TipViewModel.Instance.NotifyPropertyChanged(TipViewModel.PropertyNameSyncServerEnabled);
                TipViewModel.Instance.NotifyPropertyChanged(TipViewModel.PropertyNameSyncServerStartable);
            }

            UpdateShieldMenuIcon();

            Log.WriteLeave(MethodBase.GetCurrentMethod(), token);
        }

        private void menuItemExit_Click(object sender, RoutedEventArgs e)
        {
            int token = Log.WriteEnter(MethodBase.GetCurrentMethod());

            // Checks the server's own Started flag rather than the view model property, which also
            // depends on the error state.
            if ((TipViewModel.Instance.SyncServer != null) && TipViewModel.Instance.SyncServer.Started)
            {
                TipViewModel.Instance.SyncServerStarted = false;
            }

            Close();

            Log.WriteLeave(MethodBase.GetCurrentMethod(), token);
        }

        private void ElevatedExecute(string command)
        {
            int token = Log.WriteEnter(MethodBase.GetCurrentMethod());
            Log.WriteInput("command", command);

            // The runas verb asks the shell for elevation, which requires UseShellExecute to be
            // true; the command becomes the relaunched program's argument.
            var startInfo =
               new ProcessStartInfo(Assembly.GetEntryAssembly().Location, command)
               {
                   UseShellExecute = true,
                   Verb = "runas",
                   Arguments = command
               };
            using (var process =
               new Process { EnableRaisingEvents = true, StartInfo = startInfo })
            try
            {
                process.Start();
                // Blocks the UI thread until the elevated process ends, so callers can re-read the
                // state afterwards.
                process.WaitForExit();
            }
            catch (Win32Exception ex)
            {
                // Native error 1223 is logged as information with its message only; any other
                // Win32 failure is logged with the full exception.
                if (ex.NativeErrorCode == 1223)
                {
                    Log.Write(LogImportance.Information, ex.Message);
                }
                else
                {
                    Log.Write(ex, token);
                }
            }

            Log.WriteLeave(MethodBase.GetCurrentMethod(), token);
        }

        private void UpdateShieldMenuIcon()
        {
            // Only non-administrators get shield icons, on the items that will prompt for
            // elevation; for administrators the icons are left as they are.
            if (!SecurityHelper.HasAdministratorPrivileges)
            {
                if (menuItemEnable.IsEnabled)
                {
                    ImageSource shieldImageSource = StockIcon.GetShieldImageSource(small: true);
                    menuItemEnable.Icon = new System.Windows.Controls.Image { Source = shieldImageSource };
                }
                else
                {
                    menuItemEnable.Icon = null;
                }

                if (menuItemDisable.IsEnabled)
                {
                    ImageSource shieldImageSource = StockIcon.GetShieldImageSource(small: true);
                    menuItemDisable.Icon = new System.Windows.Controls.Image { Source = shieldImageSource };
                }
                else
                {
                    menuItemDisable.Icon = null;
                }
            }
        }

        #region Advanced

        private void menuItemEnableLogging_Click(object sender, RoutedEventArgs e)
        {
            // Both logging items toggle the same setting rather than assigning a fixed value.
            TipViewModel.Instance.IsLoggingEnabled = !TipViewModel.Instance.IsLoggingEnabled;
        }

        private void menuItemDisableLogging_Click(object sender, RoutedEventArgs e)
        {
            TipViewModel.Instance.IsLoggingEnabled = !TipViewModel.Instance.IsLoggingEnabled;
        }

        private void menuItemOpenLogFile_Click(object sender, RoutedEventArgs e)
        {
            string fileFullName = Log.LogWriter.FileFullName;
            if (File.Exists(fileFullName))
            {
                // Opens the log in Notepad, only if the file exists.
                System.Diagnostics.Process.Start("notepad.exe", fileFullName);
            }
        }

        private void menuItemAdvanced_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            // LogFileExists raises no notification on its own, so it is announced each time the
            // submenu opens and bindings re-check the file.
            TipViewModel.Instance.NotifyPropertyChanged(TipViewModel.PropertyNameLogFileExists);
        }

        private void menuItemDeleteLogFile_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string fileFullName = Log.LogWriter.FileFullName;

                if (File.Exists(fileFullName))
                {
                    // Deletes the current log and then its ".old" companion; any failure is
                    // swallowed and skips the remaining step.
                    File.Delete(fileFullName);
                }

                if (File.Exists(fileFullName + ".old"))
                {
                    File.Delete(fileFullName + ".old");
                }
            }
            catch (Exception)
            {
            }
        }

        private void menuItemConnectionInfo_Click(object sender, RoutedEventArgs e)
        {
            var wnd = new ConnectionParametersWindow();
            // Modal, so this handler waits until the dialog closes.
            wnd.ShowDialog();
        }

        #endregion

        #region Help

        private void menuItemAbout_Click(object sender, RoutedEventArgs e)
        {
            var wnd = new AboutWindow();
            wnd.ShowDialog();
        }

        private void menuItemDocumentation_Click(object sender, RoutedEventArgs e)
        {
            // Opens the documentation URL built for the "wptutorial" key with the system's default
            // handler.
            System.Diagnostics.Process.Start(LocalizationProvider.MakeTipUrl("wptutorial"));
        }

        #endregion

        #endregion
    }
}
