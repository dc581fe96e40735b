namespace Selvatro.Entidades
{
    /// <summary>
    ///Representa as opções de login de um cliente(desktop) e serviços.
    ///É usado nos drivers do lado do cliente para identificação.
    /// </summary>
    public class IdentidadeCliente
    {
        /// <summary>
        /// Used together with IP and Port to identify a client-side driver. Only the fields marked
        /// Optional may be omitted.
        /// </summary>
        public Guid? Guid { get; set; }
        /// <summary>
        /// Opcional
        /// </summary>
        public int? IDCliente { get; set; }
        /// <summary>
        /// Opcional
        /// </summary>
        public string NomeCliente { get; set; }
        /// <summary>
        /// Opcional
        /// </summary>
        public string Maquina { get; set; }
        public string IP { get; set; }
        public int Port { get; set; }
    }
}
