/*
 * Custom installer action, picked up through RunInstaller, that configures the sync server on
 * install and undoes it on uninstall. The constructor loads the sync server model from the
 * FenteNor folder in the user's documents and makes sure it has setup settings. After install it
 * stores port, URL prefix, language and version, commits, then reserves the URL prefix and opens
 * the firewall. Before uninstall it reverses both, clears the settings and removes an empty
 * SOFTWARE\FenteNor key. After uninstall it may delete the sync data, asking the user when the UI
 * level allows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using Microsoft.Win32;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Security;
using FenteNor.Sync.Model;
using FenteNor.Sync.Model.Serialize;

namespace FenteNor.App.Install {
  [RunInstaller(true)]
  public class WelraLinServerInstaller : Installer {
    private IContainer components;
    /// <summary>
    /// AskDeleteSyncStatus looks up the installer's language code here, so only EN, FR and DE have
    /// a message.
    /// </summary>
    private IDictionary<string, string> deleteSyncStatusMessageMap = new Dictionary<string, string>();
    private ISyncServerModel syncServerModel;
    private InstallerProperties installerProperties;

    public WelraLinServerInstaller()
      : base() {
      InitializeComponent();

      deleteSyncStatusMessageMap["EN"] = "Do you want to delete the synchronization status, too?\n\r\n\rClick Yes for a complete uninstall, including all synchronization data created at runtime. Click No if you intend to reinstall FenteNor Sync later on.";

      deleteSyncStatusMessageMap["FR"] = "Souhaitez-vous supprimer aussi le statut de synchronisation ?\n\r\n\rCliquez sur Oui pour une désinstallation complète, y compris toutes les données de synchro créées lors de l'exécution. Cliquez sur Non si vous avez l'intention de réinstaller FenteNor Sync ensuite.";

      deleteSyncStatusMessageMap["DE"] = "Wollen Sie den Synchronisationsstatus ebenfalls löschen?\n\r\n\rKlicken Sie auf Ja zur vollständigen Deinstallation, einschließlich aller zur Laufzeit erstellter Synchronisationsdaten. Klicken Sie auf Nein, wenn Sie vor haben, FenteNor Sync hinterher erneut zu installieren.";

      // Loaded once in the constructor, so all three install hooks work on the same model object.
      syncServerModel = SyncServerModelWinXml.Create(DefaultUserDataFolderFullName);

      // Guarantees settings exist for InternalAfterInstall to fill in; InternalBeforeUninstall
      // later sets them back to null.
      if (syncServerModel.SetupSettings == null) {
        syncServerModel.SetupSettings = syncServerModel.CreateSetupSettings();
      }
    }

    private void InitializeComponent() {
      components = new Container();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    protected override void OnAfterInstall(IDictionary savedState) {
      base.OnAfterInstall(savedState);
      InternalAfterInstall(savedState);
    }

    protected override void OnBeforeUninstall(IDictionary savedState) {
      base.OnBeforeUninstall(savedState);
      InternalBeforeUninstall();
    }

    protected override void OnAfterUninstall(IDictionary savedState) {
      base.OnAfterUninstall(savedState);
      InternalAfterUninstall();
    }

    private string DefaultUserDataFolderFullName {
      get {
        var documentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        return Path.Combine(documentsFolder, "FenteNor");
      }
    }

    private void InternalAfterInstall(IDictionary savedState) {
      int id = Log.WriteEnter(MethodInfo.GetCurrentMethod());

      // Context.Parameters holds the key/value arguments passed to the installer.
      installerProperties = new InstallerProperties(Context.Parameters);

      syncServerModel.SetupSettings.PortNumber = installerProperties.PortNumber;
      syncServerModel.SetupSettings.UrlPrefix = WelraLinUrlPrefixHelper.MakeUrlPrefix(installerProperties.PortNumber);
      syncServerModel.SetupSettings.LanguageCode = installerProperties.LanguageCode;
      syncServerModel.SetupSettings.VersionNumberAsString = installerProperties.VersionNumberAsString;
      // Saved before the helpers run; they read UrlPrefix and PortNumber from this same settings
      // object.
      syncServerModel.Commit();

      var urlPrefixHelper = new WelraLinUrlPrefixHelper(syncServerModel.SetupSettings);
      var firewallHelper = new WelraLinFirewallHelper(syncServerModel.SetupSettings);

      // The firewall is opened only when this call newly reserves the prefix; if it was already
      // reserved or reservation fails, the firewall is left alone.
      if (!urlPrefixHelper.IsUrlPrefixReserved && urlPrefixHelper.ReserveUrlPrefix()) {
        firewallHelper.AddFirewallOpening();
      }

      Log.WriteLeave(MethodInfo.GetCurrentMethod(), id);
    }

    private void InternalBeforeUninstall() {
      int id = Log.WriteEnter(MethodInfo.GetCurrentMethod());

      installerProperties = new InstallerProperties(Context.Parameters);

      var urlPrefixHelper = new WelraLinUrlPrefixHelper(syncServerModel.SetupSettings);
      var firewallHelper = new WelraLinFirewallHelper(syncServerModel.SetupSettings);

      // Both helpers still read the current settings here; this must happen before SetupSettings
      // is nulled below, after which they would fall back to the default port.
      if (urlPrefixHelper.IsUrlPrefixReserved) {
        urlPrefixHelper.UnreserveUrlPrefix();
        firewallHelper.RemoveFirewallOpening();
      }

      // Cleared and committed so the stored model no longer holds setup settings.
      syncServerModel.SetupSettings = null;
      syncServerModel.Commit();

      // Opened writable; deleted only when it has no values and no subkeys, so anything else
      // stored under it survives.
      var fenteNorKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\FenteNor", true);
      if (fenteNorKey != null && fenteNorKey.ValueCount == 0 && fenteNorKey.SubKeyCount == 0) {
        fenteNorKey.Close();
        Registry.LocalMachine.DeleteSubKey("SOFTWARE\\FenteNor");
      } else {
        fenteNorKey?.Close();
      }

      Log.WriteLeave(MethodInfo.GetCurrentMethod(), id);
    }

    private void InternalAfterUninstall() {
      int id = Log.WriteEnter(MethodInfo.GetCurrentMethod());

      installerProperties = new InstallerProperties(Context.Parameters);
      var deleteSyncStatusData = installerProperties.DeleteSyncStatus;

      // With enough UI (basic, reduced or full, whatever modifier bits are set) the user's answer
      // overrides the deletesyncstatus parameter.
      if ((installerProperties.UILevel & (MsiUILevel)0x1F) >= MsiUILevel.Basic) {
        // E.g. UI level 35 (Basic plus HideCancel) masks to 3 and shows the dialog, while 2 (None)
        // keeps the parameter's value.
        deleteSyncStatusData = AskDeleteSyncStatus();
      }

      if (deleteSyncStatusData) {
        // Only the Sync subfolder is removed, not the whole FenteNor folder; any error while
        // deleting is ignored.
        var syncFolderFullName = Path.Combine(DefaultUserDataFolderFullName, WellKnownSyncXmlFolderNames.Sync);
        if (Directory.Exists(syncFolderFullName)) {
          try {
            Directory.Delete(syncFolderFullName, true);
          }
          catch {
          }
        }
      }

      Log.WriteLeave(MethodInfo.GetCurrentMethod(), id);
    }

    // Kept apart so that the WPF message box types load only when the dialog is shown.
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool AskDeleteSyncStatus() {
      var deleteSyncStatusMessage = deleteSyncStatusMessageMap[installerProperties.LanguageCode];
      return InstallerMessageBox.Show(deleteSyncStatusMessage, "FenteNor Sync", MessageBoxButton.YesNo) == MessageBoxResult.Yes;
    }
  }
}
