/*
 * Default port and host for the sync server.
 */
namespace FenteNor.App.Install {
  public static class WelraLinServerConstants {
    public const int DefaultPortNumber = 50382;
    public const string DefaultIpAddress = "localhost";
  }
}
