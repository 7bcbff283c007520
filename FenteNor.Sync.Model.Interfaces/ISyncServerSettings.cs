/*
 * Server settings holding only the IP address as a string.
 */
namespace FenteNor.Sync.Model
{
    public interface ISyncServerSettings
    {
        string ServerIpAddress { get; set; }
    }
}
