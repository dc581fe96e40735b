using System.ComponentModel;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Tipo de caminhão da betoneira
    /// </summary>
    public enum TipoCaminhao
    {
        /// <summary>
        /// Caminhão próprio (funcionário)
        /// </summary>
        [Description("Empregado")]
        EMPREGADO,

        /// <summary>
        /// Terceiro (de prestadora)
        /// </summary>
        [Description("Terceirizado")]
        TERCEIRO,

        /// <summary>
        /// Outro tipo (reserva)
        /// </summary>
        [Description("Outro")]
        OUTRO,
    }

    /// <summary>
    /// Tipo de CLP/central adotado na automação.
    /// </summary>
    public enum TipoCentral
    {
         /// <summary>
         /// CLP comum
         /// </summary>
         GENERIC,

         /// <summary>
         /// CLP Polymix da central Polymix
         /// </summary>
         P4,

         /// <summary>
         /// CLP Posimix da central Posimix
         /// </summary>
         TOWGO,

         /// <summary>
         /// CLP com misturadores e talvez esteira.
         /// </summary>
         MISTURADOR,
    }

    /// <summary>
    /// Tipo de comporta do misturador, caso tenha.
    /// </summary>
    public enum TipoComporta
    {
        /// <summary>
        /// Without a gate type, the gate timing settings do not apply.
        /// </summary>
        [Description("Sem configuração")]
        NONE,

        /// <summary>
        /// The stored value is the member position, so new members go at the end.
        /// </summary>
        [Description("Pneumático")]
        PNEUMATICO,

        [Description("Pneumático com mola")]
        COM_MOLA,

        [Description("Hidráulico")]
        HIDRAULICO,
    }
}
