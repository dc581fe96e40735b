/*
 * Hosting mode of the service, set to the text "Service" by default.
 */
namespace AlsaDex.Installer.Entidades.ServiceConfig
{
    public class HostService
    {
        public string Tipo { get; set; } = "Service";
    }
}
