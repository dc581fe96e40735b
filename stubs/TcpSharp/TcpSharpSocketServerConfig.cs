// Stand-in for TcpSharp's client settings (third-party, not served): where the plant service listens,
// its frame markers and how to retry.
namespace TcpSharp
{
    public class TcpSharpSocketServerConfig
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string SoO { get; set; }
        public string EoO { get; set; }
        /// <summary>Milliseconds a connect may take.</summary>
        public int? Timeout { get; set; }
        /// <summary>Reconnect attempts after a drop before giving up.</summary>
        public uint MaxAttemptsToConnect { get; set; }
        public uint AttemptsUntilWait { get; set; }
        public uint WaitForReconnectInSeconds { get; set; }
        public int CodigoCliente { get; set; }
        public string NomeCliente { get; set; }
        public bool Debug { get; set; }
    }
}
