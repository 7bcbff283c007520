/*
 * Opens and closes inbound TCP ports in the Windows firewall through the netsh advfirewall
 * commands. A failing command throws InvalidOperationException.
 */
using System.Reflection;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Net;

namespace FenteNor.Cafe.Security
{
  public class FirewallHelper
  {
    #region Methods

    /// <summary>
    /// Adds an inbound rule named name that allows TCP on port.
    /// </summary>
    public void AddPortException( string name, int port )
    {
      int id = Log.WriteEnter( MethodInfo.GetCurrentMethod() );
      Log.WriteInput( "name", name, true, false );
      Log.WriteInput( "port", port, false, true );

      Netsh.Run( string.Format( "advfirewall firewall add rule name=\"{0}\" dir=in action=allow protocol=TCP localport={1}", name, port ) );

      Log.WriteLeave( MethodInfo.GetCurrentMethod(), id );
    }

    /// <summary>
    /// Deletes the rules named name for TCP on port; fails if no rule matches.
    /// </summary>
    public void RemovePortException( string name, int port )
    {
      int id = Log.WriteEnter( MethodInfo.GetCurrentMethod() );
      Log.WriteInput( "name", name, true, false );
      Log.WriteInput( "port", port, false, true );

      Netsh.Run( string.Format( "advfirewall firewall delete rule name=\"{0}\" protocol=TCP localport={1}", name, port ) );

      Log.WriteLeave( MethodInfo.GetCurrentMethod(), id );
    }

    #endregion Methods
  }
}
