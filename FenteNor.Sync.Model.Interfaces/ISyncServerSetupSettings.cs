/*
 * Server setup values: port number, URL prefix, language code, and a version number kept as text.
 */
namespace FenteNor.Sync.Model
{
    using FenteNor.Cafe.Model;

    public interface ISyncServerSetupSettings
    {
        int PortNumber { get; set; }

        string UrlPrefix { get; set; }

        string LanguageCode { get; set; }

        string VersionNumberAsString { get; set; }
    }
}
