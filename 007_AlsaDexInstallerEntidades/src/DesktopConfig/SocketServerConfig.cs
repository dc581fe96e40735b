/*
 * Desktop client socket settings: the IPv6 loopback host, port 7979, reconnect limits and waits,
 * the two marker strings, and client code 2.
 */
namespace AlsaDex.Installer.Entidades.DesktopConfig
{
    public class SocketServerConfig
    {
        public string Host { get; set; } = "::1";
        
        public int Port { get; set; } = 7979;

        public uint? MaxAttemptsToConnect { get; set; } = 999999;

        public uint? AttemptsUntilWait { get; set; } = 10;

        public uint? WaitForReconnectInSeconds { get; set; } = 30;

        public string EoO { get; set; } = "[EoO]";

        public string SoO { get; set; } = "[SoO]";

        public string NomeCliente { get; set; } = "Cliente Desktop";

        public int? CodigoCliente { get; set; } = 2;
    }
}
