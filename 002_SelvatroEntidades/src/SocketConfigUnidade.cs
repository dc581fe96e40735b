namespace Selvatro.Entidades
{
    /// <summary>
    /// Configuração de IP. Permite que este tenha multiplos destinos.
    /// </summary>
    [POCOtoDB(POCOType.Table)]
    public class SocketConfigUnidade : Basico
    {
        /// <summary>
        /// One socket destination. Several rows allow multiple targets.
        /// </summary>
        public string Host { get; set; }
        public int Port { get; set; }
        public uint? MaxAttemptsToConnect { get; set; }
        public uint? AttemptsUntilWait { get; set; }
        public uint? WaitForReconnectInSeconds { get; set; }
        /// <summary>
        /// End of Object. Destinado ser um utf-8, caractere normal. <see cref="SocketConfig.EoO"/>
        /// </summary>
        public string EoO { get; set; }
        public string SoO { get; set; }
        public string NomeCliente { get; set; }
        public int? CodigoCliente { get; set; }

        /// <summary>
        /// Retorna msg com erro de conexão
        /// </summary>
        /// <returns></returns>
        [BDIgnorar]
        public string Erros()
        {
            // Collects every problem at once, one per line. An empty string means no problem was
            // found.
            var sb = new System.Text.StringBuilder();
            if (string.IsNullOrEmpty(Host))
                sb.AppendLine("Host sem endereço");
            if (string.IsNullOrEmpty(Descricao))
                sb.AppendLine("Sem descrição");
            // Valid TCP ports are 1 to 65535. Zero and negative values are rejected.
            if (this.Port <= 0 || Port > 65535)
                sb.AppendLine("Porta precisa ter um número entre 1 e 65535");
            // EoO and SoO must both be non-empty to delimit objects on the stream. The messages
            // suggest "[EoO]" and "[SoO]".
            if (string.IsNullOrEmpty(EoO))
                sb.AppendLine("EoO está vazio. Use '[EoO]'");
            if (string.IsNullOrEmpty(SoO))
                sb.AppendLine("SoO está vazio. Use '[SoO]'");
            if (string.IsNullOrEmpty(NomeCliente))
                sb.AppendLine("NomeCliente está vazio. Use 'Selvatro Desktop'.");
            return sb.ToString();
        }
    }
}
