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
    /// <summary>
    /// Hosts the sync service over HTTP and keeps the URL reservation and firewall opening in step
    /// with it.
    /// </summary>
    public class WelraLinServer
    {
        private const string DefaultUrlSubPath = "FenteNor";

        private WelraLinFirewallHelper firewallHelper;
        private WelraLinUrlPrefixHelper urlPrefixHelper;
        private string ipAddress;
        private int portNumber;
        private string urlSubPath;
        private string url;
        private ServiceHost HostProxy;
        private bool started;

        private HttpServerApi httpServerApi = new HttpServerApi();

        public WelraLinServer(ISyncServerSetupSettings setupSettings, string ipAddress = "localhost", string urlSubPath = DefaultUrlSubPath)
        {
            var logReader = Log.WriteEnter(MethodInfo.GetCurrentMethod());
            this.ipAddress = ipAddress;
            this.urlSubPath = urlSubPath;
            // Without setup settings the service listens on port 50382.
            portNumber = setupSettings != null ? setupSettings.PortNumber : 50382;
            url = "http://" + ipAddress + ":" + portNumber + "/" + this.urlSubPath;
            Log.Write(LogImportance.Verbose, "url = " + url);
            firewallHelper = new WelraLinFirewallHelper(setupSettings);
            urlPrefixHelper = new WelraLinUrlPrefixHelper(setupSettings);
            Log.WriteLeave(MethodInfo.GetCurrentMethod(), logReader);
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
        /// Returns false and clears HostProxy when opening fails, so a caller must not call Stop
        /// after a failed Start.
        /// </summary>
        public bool Start()
        {
            var logReader = Log.WriteEnter(MethodInfo.GetCurrentMethod());
            var success = false;

            // An earlier host is closed before it is replaced, so that it stops listening.
            HostProxy?.Close();
            started = false;
            HostProxy = new ServiceHost(typeof(WelraLinService), new Uri(url));

            var b = new BasicHttpBinding();
            // 16777216 is 16 MiB; every buffer, message and reader quota below uses the same limit
            // so large sync payloads are accepted.
            b.MaxBufferSize = 16777216;
            b.MaxReceivedMessageSize = 16777216;
            b.MaxBufferPoolSize = 16777216;
            HostProxy.AddServiceEndpoint(typeof(IWelraLinService), b, url);

            var mdE = new ServiceMetadataBehavior();
            // Lets clients fetch the service description with an HTTP GET on the same URL.
            mdE.HttpGetEnabled = true;
            try
            {
                SetPolicyVersion(mdE);
            }
            catch (MissingMethodException e)
            {
                // Mono's WCF has no policy version to set; its exporter's own is used.
                Log.Write(e, logReader, false);
            }
            HostProxy.Description.Behaviors.Add(mdE);
            HostProxy.Description.Behaviors.Add(new FaultErrorHandler());

            var iServiceBehaviorCollection = HostProxy.Description.Endpoints;
            // Endpoint 0 is the one added above, so this cast yields that BasicHttpBinding.
            var hostBasicBinding = HostProxy.Description.Endpoints[0].Binding as BasicHttpBinding;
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
                HostProxy.Open();
                success = true;
                started = true;
            }
            catch (AddressAccessDeniedException e)
            {
                // Opening an HTTP address without a reservation for the prefix fails with this
                // exception; Enable makes that reservation.
                Log.Write(LogImportance.Low, "You need to reserve the address for this service.");
                Log.Write(e, logReader, false);
                HostProxy.Abort();
                HostProxy = null;
            }
            catch (AddressAlreadyInUseException e)
            {
                Log.Write(LogImportance.Low, "Something else is already using this address.");
                Log.Write(e, logReader, false);
                HostProxy.Abort();
                HostProxy = null;
            }
            catch (Exception e)
            {
                Log.Write(e, logReader, false);
                HostProxy.Abort();
                HostProxy = null;
            }
            Log.WriteOutput(success);

            Log.WriteLeave(MethodInfo.GetCurrentMethod(), logReader);
            return success;
        }

        // Kept apart so that a runtime without the setter fails only here.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetPolicyVersion(ServiceMetadataBehavior metadataBehavior)
        {
            metadataBehavior.MetadataExporter.PolicyVersion = PolicyVersion.Policy15;
        }

        /// <summary>
        /// Requires a prior successful Start, because HostProxy is null otherwise.
        /// </summary>
        public void Stop()
        {
            var logReader = Log.WriteEnter(MethodInfo.GetCurrentMethod());
            HostProxy.Close();
            started = false;
            Log.WriteLeave(MethodInfo.GetCurrentMethod(), logReader);
        }

        public bool Started
        {
            // Reports false after Disable even if the host flag was set, because the reservation
            // is checked first.
            get { return Enabled && started; }
        }

        /// <summary>
        /// Does nothing when the prefix is already reserved, and only opens the firewall after the
        /// reservation succeeds.
        /// </summary>
        public void Enable()
        {
            var logReader = Log.WriteEnter(MethodInfo.GetCurrentMethod());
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
            Log.WriteLeave(MethodInfo.GetCurrentMethod(), logReader);
        }

        public void Disable()
        {
            var logReader = Log.WriteEnter(MethodInfo.GetCurrentMethod());
            if (urlPrefixHelper.IsUrlPrefixReserved)
            {
                // The host is closed before its reservation is released.
                if (Started)
                {
                    Stop();
                }
                urlPrefixHelper.UnreserveUrlPrefix();
                firewallHelper.RemoveFirewallOpening();
            }
            Log.WriteLeave(MethodInfo.GetCurrentMethod(), logReader);
        }

        public bool Enabled
        {
            get { return urlPrefixHelper.IsUrlPrefixReserved; }
        }

        /// <summary>
        /// Setting the cached map to null makes the next Enabled check read the reservation state
        /// again.
        /// </summary>
        public void RefreshEnabled()
        {
            urlPrefixHelper.NamespaceMap = null;
        }
    }
}
