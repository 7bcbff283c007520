/*
 * Tells whether the current process runs with administrator rights (elevated on Windows, root
 * under Mono).
 */
using System.Security.Principal;

namespace FenteNor.Cafe.Security
{
  public static class SecurityHelper
  {
    #region Properties

    public static bool HasAdministratorPrivileges
    {
      get { return new WindowsPrincipal( WindowsIdentity.GetCurrent() ).IsInRole( WindowsBuiltInRole.Administrator ); }
    }

    #endregion Properties
  }
}
