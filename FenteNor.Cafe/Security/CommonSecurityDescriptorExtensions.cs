/*
 * Builds common security descriptors, such as the one used for URL reservations open to every
 * user.
 */
using System.Security.AccessControl;
using System.Security.Principal;

namespace FenteNor.Cafe.Security
{
  public static class CommonSecurityDescriptorExtensions
  {
    #region Constants

    private const int GenericExecute = 0x20000000;

    #endregion Constants

    #region Methods

    /// <summary>
    /// Returns a descriptor whose DACL grants Everyone (S-1-1-0) GENERIC_EXECUTE, in SDDL
    /// "D:(A;;GX;;;WD)".
    /// </summary>
    public static CommonSecurityDescriptor CreateEveryoneExecute()
    {
      var everyone = new SecurityIdentifier( WellKnownSidType.WorldSid, null );
      var dacl = new DiscretionaryAcl( false, false, 1 );
      dacl.AddAccess( AccessControlType.Allow, everyone, GenericExecute, InheritanceFlags.None, PropagationFlags.None );

      return new CommonSecurityDescriptor( false, false, ControlFlags.DiscretionaryAclPresent, null, null, null, dacl );
    }

    #endregion Methods
  }
}
