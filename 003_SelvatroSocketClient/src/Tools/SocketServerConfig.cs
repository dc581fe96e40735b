namespace Selvatro.SocketClient.Tools
{
    public class SocketServerConfig
    {
        /// <summary>
        /// Created once per process when the class is first used, so every instance shares the same
        /// value.
        /// </summary>
        public static Guid IDonLoad = Guid.NewGuid();

        /// <summary>
        /// Domínio ou IP do Servidor
        /// </summary>
        public string Host { set; get; }

        /// <summary>
        /// Porta de Conexão
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Máximo de Tentativas
        /// </summary>
        public uint? MaxAttemptsToConnect { set; get; }

        /// <summary>
        /// Até que Aguardar 
        /// </summary>
        public uint? AttemptsUntilWait { get; set; }

        /// <summary>
        /// Aguardar segundos
        /// </summary>
        public uint? WaitForReconnectInSeconds { set; get; }

        /// <summary>
        /// Timeout de Ping e solicitação de status do socket antes do envio de dados
        /// </summary>
        public int? Timeout
        {
            get
            {
                // Missing values or values below 500 ms read as 1000 ms, so the getter never
                // returns null and always returns at least 500.
                if (!timeOut.HasValue || timeOut.Value < 500)
                    timeOut = 1000;

                return timeOut;
            }
            set
            {
                timeOut = value;
            }
        }

        /// <summary>
        /// Marks the end of a message; Padrao sets it to "[EoO]".
        /// </summary>
        public string EoO { get; set; }

        /// <summary>
        /// Marks the start of a message; Padrao sets it to "[SoO]".
        /// </summary>
        public string SoO { get; set; }

        public string NomeCliente { get; set; }

        public int? CodigoCliente { get; set; }

        /// <summary>
        /// (Opcional) Se está no modo debug (não faz calculos por exemplo)
        /// </summary>
        public bool? Debug { get; set; }

        private int? timeOut;
        /// <summary>
        /// Each read builds a new instance, so changing the result never alters the defaults.
        /// Timeout stays unset and reads as 1000.
        /// </summary>
        public static SocketServerConfig Padrao => new SocketServerConfig()
        {
            Host = "::1",
            Port = 7979,
            MaxAttemptsToConnect = 999999,
            AttemptsUntilWait = 10,
            WaitForReconnectInSeconds = 30,
            EoO = "[EoO]",
            SoO = "[SoO]",
            NomeCliente = "Desktop não configurado",
            CodigoCliente = null,
        };
    }
}
