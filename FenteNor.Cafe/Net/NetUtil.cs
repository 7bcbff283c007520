/*
 * Network facts of this machine.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace FenteNor.Cafe.Net
{
  public static class NetUtil
  {
    /// <summary>
    /// The IPv4 addresses of the network interfaces that are up, without the loopback address.
    /// </summary>
    public static IEnumerable<string> IpAddresses
    {
      get
      {
        return NetworkInterface.GetAllNetworkInterfaces()
          .Where( networkInterface => networkInterface.OperationalStatus == OperationalStatus.Up && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback )
          .SelectMany( networkInterface => networkInterface.GetIPProperties().UnicastAddresses )
          .Where( address => address.Address.AddressFamily == AddressFamily.InterNetwork )
          .Select( address => address.Address.ToString() )
          .ToList();
      }
    }
  }
}
