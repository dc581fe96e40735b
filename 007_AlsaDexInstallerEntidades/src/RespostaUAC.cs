namespace AlsaDex.Installer.Entidades
{
    /// <summary>
    /// Reply of the elevated helper to one request.
    /// </summary>
    public class RespostaUAC
    {
        public bool Sucesso { get; set; }
        public string Mensagem { get; set; }
        /// <summary>
        /// Service state as Windows names it ("Running", "Stop Pending"...); empty when the reply is not about a service.
        /// </summary>
        public string Estado { get; set; }
        /// <summary>
        /// Windows error code of a failed request; 0 when none.
        /// </summary>
        public int CodigoWin32 { get; set; }
    }
}
