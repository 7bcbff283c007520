/*
 * Manages the HTTP namespace reservation for the sync server's URL prefix through HttpServerApi.
 * Current reservations are queried once and cached in NamespaceMap; a successful reserve or
 * unreserve drops the cache so the next check queries again. The prefix comes from the setup
 * settings, or is built from the default port when there are none. Reserve and unreserve do
 * nothing and return true when the prefix is already in the wanted state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.AccessControl;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Net;
using FenteNor.Cafe.Security;
using FenteNor.Sync.Model;

namespace FenteNor.App.Install {
  public class WelraLinUrlPrefixHelper {
    private IDictionary<string, GenericSecurityDescriptor> namespaceMap;
    private HttpServerApi httpServerApi = new HttpServerApi();
    private ISyncServerSetupSettings setupSettings;

    public WelraLinUrlPrefixHelper(ISyncServerSetupSettings setupSettings) {
      this.setupSettings = setupSettings;
    }

    public static string MakeUrlPrefix(int portNumber) {
      // "+" is the strong wildcard that matches any host name on that port.
      return "http://+:" + portNumber + "/FenteNor/";
    }

    public bool IsUrlPrefixReserved {
      get {
        bool isReserved = false;

        foreach (var item in NamespaceMap) {
          // Exact, case-sensitive comparison with the stored key, so an entry that differs in case
          // or trailing slash is not found.
          if (item.Key == UrlPrefix) {
            isReserved = true;
            break;
          }
        }

        return isReserved;
      }
    }

    public bool ReserveUrlPrefix() {
      int id = Log.WriteEnter(MethodInfo.GetCurrentMethod());
      bool success = true;

      if (!IsUrlPrefixReserved) {
        try {
          var securityDescriptor = CommonSecurityDescriptorExtensions.CreateEveryoneExecute();
          httpServerApi.SetHttpNamespaceAcl(UrlPrefix, securityDescriptor);
          // Cache dropped so the next IsUrlPrefixReserved call sees the new reservation.
          NamespaceMap = null;
          success = true;
        }
        catch (Exception exc) {
          // Failures are logged and reported as false instead of thrown; the installer then skips
          // the firewall step.
          success = false;
          Log.Write(exc, id, false);
        }
      }

      Log.WriteOutput(success);
      Log.WriteLeave(MethodInfo.GetCurrentMethod(), id);
      return success;
    }

    public bool UnreserveUrlPrefix() {
      int id = Log.WriteEnter(MethodInfo.GetCurrentMethod());
      bool success = true;

      if (IsUrlPrefixReserved) {
        try {
          httpServerApi.RemoveHttpNamespaceAcl(UrlPrefix);
          NamespaceMap = null;
          success = true;
        }
        catch (Exception exc) {
          success = false;
          Log.Write(exc, id, false);
        }
      }

      Log.WriteOutput(success);
      Log.WriteLeave(MethodInfo.GetCurrentMethod(), id);
      return success;
    }

    /// <summary>
    /// The setter lets callers drop the cache by assigning null.
    /// </summary>
    public IDictionary<string, GenericSecurityDescriptor> NamespaceMap {
      get {
        if (namespaceMap == null) {
          namespaceMap = httpServerApi.QueryHttpNamespaceAcls();
        }
        return namespaceMap;
      }
      set {
        namespaceMap = value;
      }
    }

    private string UrlPrefix {
      get {
        return setupSettings == null ? MakeUrlPrefix(WelraLinServerConstants.DefaultPortNumber) : setupSettings.UrlPrefix;
      }
    }
  }
}
