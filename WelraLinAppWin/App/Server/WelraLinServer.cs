/*
 * Hosts WelraLinService as a WCF service over basic HTTP at an address built once from IP, port
 * and sub-path, and publishes its metadata over HTTP GET. Enabling reserves the URL prefix and
 * opens the firewall through two helpers built from the same setup settings, and Enabled simply
 * reports that reservation. Start builds and opens a fresh host, and Stop closes it. Disable stops
 * a running host before releasing the reservation and the firewall opening. Started is true only
 * while the service is both enabled and running after a successful Start.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Description;

using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Net;

using FenteNor.App.Install;
using FenteNor.Sync.Model;
using FenteNor.Sync.Service;

namespace FenteNor.App.Server
{
    public class WelraLinServer
    {
        /// <summary>
        /// Appended after the port as the URL path when no sub-path is given.
        /// </summary>
        private const string DefaultUrlSubPath = "FenteNor";

        private WelraLinFirewallHelper firewallHelper;
        private WelraLinUrlPrefixHelper urlPrefixHelper;
        private string ipAddress;
        private int portNumber;
        private string urlSubPath;
        private string url;
        private ServiceHost hostProxy;
        /// <summary>
        /// Set only after a successful Open; the start of Start and Stop both clear it.
        /// </summary>
        private bool started;

        private HttpServerApi httpServerApi = new HttpServerApi();

        public WelraLinServer(ISyncServerSetupSettings setupSettings, string ipAddress = WelraLinServerConstants.DefaultIpAddress, string urlSubPath = DefaultUrlSubPath)
        {
            var logId = Log.WriteEnter(MethodInfo.GetCurrentMethod());
            this.ipAddress = ipAddress;
            this.urlSubPath = urlSubPath;
            // Without setup settings the service listens on the default port.
            portNumber = setupSettings != null ? setupSettings.PortNumber : WelraLinServerConstants.DefaultPortNumber;
            // Built as scheme, host, colon, port, slash and sub-path. The same string serves as
            // both base address and endpoint address in Start, so later changes to the settings do
            // not affect it.
            url = "http://" + ipAddress + ":" + portNumber + "/" + this.urlSubPath;
            Log.Write(LogImportance.Verbose, "url = " + url);
            // Both helpers receive the same settings object, which may be null.
            firewallHelper = new WelraLinFirewallHelper(setupSettings);
            urlPrefixHelper = new WelraLinUrlPrefixHelper(setupSettings);
            Log.WriteLeave(MethodInfo.GetCurrentMethod(), logId);
        }

        public string IpAddress
        {
            get { return ipAddress; }
        }

        public int PortNumber
        {
            get { return portNumber; }
        }

        /// <summary>
        /// Returns false and clears hostProxy when opening fails, so a caller must not call Stop
        /// after a failed Start.
        /// </summary>
        public bool Start()
        {
            var logId = Log.WriteEnter(MethodInfo.GetCurrentMethod());
            var success = false;

            // An earlier host is closed before it is replaced, so that it stops listening.
            hostProxy?.Close();
            started = false;
            hostProxy = new ServiceHost(typeof(WelraLinService), new Uri(url));

            var binding = new BasicHttpBinding();
            // Messages and buffers may each reach 16777216 bytes.
            binding.MaxBufferSize = 16777216;
            binding.MaxReceivedMessageSize = 16777216;
            binding.MaxBufferPoolSize = 16777216;
            hostProxy.AddServiceEndpoint(typeof(IWelraLinService), binding, url);

            var metadataBehavior = new ServiceMetadataBehavior();
            // Makes the service description retrievable by HTTP GET at the base address.
            metadataBehavior.HttpGetEnabled = true;
            try
            {
                SetPolicyVersion(metadataBehavior);
            }
            catch (MissingMethodException e)
            {
                // Mono's WCF has no policy version to set; its exporter's own is used.
                Log.Write(e, logId, false);
            }
            hostProxy.Description.Behaviors.Add(metadataBehavior);
            hostProxy.Description.Behaviors.Add(new FaultErrorHandler());

            // The first endpoint is the one added above, so the cast yields that BasicHttpBinding.
            // The limits are applied to it again, and the reader quotas that bound XML parsing are
            // raised only here.
            var hostBasicBinding = hostProxy.Description.Endpoints[0].Binding as BasicHttpBinding;
            hostBasicBinding.MaxBufferSize = 16777216;
            hostBasicBinding.MaxReceivedMessageSize = 16777216;
            hostBasicBinding.MaxBufferPoolSize = 16777216;
            var quotas = hostBasicBinding.ReaderQuotas;
            quotas.MaxArrayLength = 16777216;
            quotas.MaxBytesPerRead = 16777216;
            quotas.MaxDepth = 16777216;
            quotas.MaxNameTableCharCount = 16777216;
            quotas.MaxStringContentLength = 16777216;

            try
            {
                // Any failure of Open aborts the host and sets it to null, so Started stays false
                // and a later Start builds a new one.
                hostProxy.Open();
                success = true;
                started = true;
            }
            catch (AddressAccessDeniedException e)
            {
                // Raised when the process may not listen on the URL. This is the reservation that
                // Enable makes through the URL prefix helper.
                Log.Write(LogImportance.Low, "You need to reserve the address for this service.");
                Log.Write(e, logId, false);
                hostProxy.Abort();
                hostProxy = null;
            }
            catch (AddressAlreadyInUseException e)
            {
                Log.Write(LogImportance.Low, "Something else is already using this address.");
                Log.Write(e, logId, false);
                hostProxy.Abort();
                hostProxy = null;
            }
            catch (Exception e)
            {
                Log.Write(e, logId, false);
                hostProxy.Abort();
                hostProxy = null;
            }
            Log.WriteOutput(success);

            Log.WriteLeave(MethodInfo.GetCurrentMethod(), logId);
            return success;
        }

        // Kept apart so that a runtime without the setter fails only here.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetPolicyVersion(ServiceMetadataBehavior metadataBehavior)
        {
            metadataBehavior.MetadataExporter.PolicyVersion = PolicyVersion.Policy15;
        }

        /// <summary>
        /// Requires a prior successful Start, because hostProxy is null otherwise.
        /// </summary>
        public void Stop()
        {
            var logId = Log.WriteEnter(MethodInfo.GetCurrentMethod());
            hostProxy.Close();
            started = false;
            Log.WriteLeave(MethodInfo.GetCurrentMethod(), logId);
        }

        public bool Started
        {
            // Turns false when the reservation disappears, even if the host is still open.
            get { return Enabled && started; }
        }

        public void Enable()
        {
            var logId = Log.WriteEnter(MethodInfo.GetCurrentMethod());
            // If the prefix is already reserved, nothing happens, so the firewall opening is not
            // added again. The opening is added only after a reservation succeeds.
            if (!urlPrefixHelper.IsUrlPrefixReserved)
            {
                var reservationSucceeded = urlPrefixHelper.ReserveUrlPrefix();
                if (reservationSucceeded)
                {
                    firewallHelper.AddFirewallOpening();
                }
                else
                {
                    Log.Write(LogImportance.Medium, "Enable sync server failed.");
                }
            }
            Log.WriteLeave(MethodInfo.GetCurrentMethod(), logId);
        }

        public void Disable()
        {
            var logId = Log.WriteEnter(MethodInfo.GetCurrentMethod());
            if (urlPrefixHelper.IsUrlPrefixReserved)
            {
                // Started needs the started flag, which is set only after Open succeeded and a
                // host exists, so Stop is never reached with a null host here. Stopping comes
                // first so the host closes before its prefix is released.
                if (Started)
                {
                    Stop();
                }
                urlPrefixHelper.UnreserveUrlPrefix();
                firewallHelper.RemoveFirewallOpening();
            }
            Log.WriteLeave(MethodInfo.GetCurrentMethod(), logId);
        }

        public bool Enabled
        {
            // Read through the helper on every call, so Started, Enable and Disable all use the
            // same reservation state.
            get { return urlPrefixHelper.IsUrlPrefixReserved; }
        }

        public void RefreshEnabled()
        {
            // Clears the helper's NamespaceMap, on which Enabled and Started depend through
            // IsUrlPrefixReserved.
            urlPrefixHelper.NamespaceMap = null;
        }
    }
}
