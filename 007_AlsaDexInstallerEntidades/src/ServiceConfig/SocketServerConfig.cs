/*
 * Service-side socket settings: like the desktop ones but with non-nullable counts, no host field,
 * and client code 1.
 */
namespace AlsaDex.Installer.Entidades.ServiceConfig
{
    public class SocketServerConfig
    {
        public int Port { get; set; } = 7979;
        public int MaxAttemptsToConnect { get; set; } = 999999;
        public int AttemptsUntilWait { get; set; } = 10;
        public int WaitForReconnectInSeconds { get; set; } = 30;
        public string EoO { get; set; } = "[EoO]";
        public string SoO { get; set; } = "[SoO]";
        public string NomeCliente { get; set; } = "Cliente Service";
        public int? CodigoCliente { get; set; } = 1;
    }
}
