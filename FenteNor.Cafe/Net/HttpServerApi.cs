/*
 * Reads and changes the URL reservations (namespace ACLs) of the Windows HTTP Server API through
 * the netsh http commands. A failing command throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.AccessControl;
using FenteNor.Cafe.Logging;

namespace FenteNor.Cafe.Net
{
  public class HttpServerApi
  {
    #region Methods

    /// <summary>
    /// Maps each reserved URL prefix, exactly as netsh prints it, to its security descriptor.
    /// </summary>
    public IDictionary<string, GenericSecurityDescriptor> QueryHttpNamespaceAcls()
    {
      int id = Log.WriteEnter( MethodInfo.GetCurrentMethod() );
      var namespaceAcls = new Dictionary<string, GenericSecurityDescriptor>();

      string output = Netsh.Run( "http show urlacl" );
      string urlPrefix = null;

      // Each reservation is a "Reserved URL : <prefix>" line followed, after its user lines, by
      // one "SDDL: <sddl>" line.
      foreach( string rawLine in output.Split( '\n' ) )
      {
        string line = rawLine.Trim();

        if( line.StartsWith( "Reserved URL" ) )
        {
          urlPrefix = line.Substring( line.IndexOf( ':' ) + 1 ).Trim();
        }
        else if( line.StartsWith( "SDDL:" ) && urlPrefix != null )
        {
          namespaceAcls[urlPrefix] = new RawSecurityDescriptor( line.Substring( "SDDL:".Length ).Trim() );
          urlPrefix = null;
        }
      }

      Log.WriteLeave( MethodInfo.GetCurrentMethod(), id );
      return namespaceAcls;
    }

    /// <summary>
    /// Reserves urlPrefix for the accounts granted in the descriptor's DACL; fails if the prefix
    /// is already reserved.
    /// </summary>
    public void SetHttpNamespaceAcl( string urlPrefix, GenericSecurityDescriptor securityDescriptor )
    {
      int id = Log.WriteEnter( MethodInfo.GetCurrentMethod() );
      string sddl = securityDescriptor.GetSddlForm( AccessControlSections.Access );
      Log.WriteInput( "urlPrefix", urlPrefix, true, false );
      Log.WriteInput( "sddl", sddl, false, true );

      Netsh.Run( string.Format( "http add urlacl url={0} sddl={1}", urlPrefix, sddl ) );

      Log.WriteLeave( MethodInfo.GetCurrentMethod(), id );
    }

    /// <summary>
    /// Deletes the reservation of urlPrefix; fails if there is none.
    /// </summary>
    public void RemoveHttpNamespaceAcl( string urlPrefix )
    {
      int id = Log.WriteEnter( MethodInfo.GetCurrentMethod() );
      Log.WriteInput( "urlPrefix", urlPrefix );

      Netsh.Run( string.Format( "http delete urlacl url={0}", urlPrefix ) );

      Log.WriteLeave( MethodInfo.GetCurrentMethod(), id );
    }

    #endregion Methods
  }
}
