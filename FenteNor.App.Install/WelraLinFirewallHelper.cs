/*
 * Adds or removes a firewall port exception named "FenteNor Sync" for the sync server port. The
 * port comes from the setup settings, or is the default port when there are none; port 0 skips
 * both operations.
 */
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Security;
using FenteNor.Sync.Model;

namespace FenteNor.App.Install {
  public class WelraLinFirewallHelper : FirewallHelper {
    private const string Name = "FenteNor Sync";

    private ISyncServerSetupSettings setupSettings;

    public WelraLinFirewallHelper(ISyncServerSetupSettings setupSettings) {
      this.setupSettings = setupSettings;
    }

    public void AddFirewallOpening() {
      if (PortNumber != 0) {
        AddPortException(Name, PortNumber);
      }
    }

    public void RemoveFirewallOpening() {
      if (PortNumber != 0) {
        RemovePortException(Name, PortNumber);
      }
    }

    private int PortNumber {
      get {
        return setupSettings == null ? WelraLinServerConstants.DefaultPortNumber : setupSettings.PortNumber;
      }
    }
  }
}
