using System.ComponentModel;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Origem do movimento de estoque
    /// </summary>
    public enum MotivoEstoque
    {
        /// <summary>
        /// Não definido
        /// </summary>
        [Description("Não definido")]
        NONE,

        /// <summary>
        /// Saída padrão
        /// </summary>
        [Description("Saída")]
        SAIDA,

        /// <summary>
        /// Entrada padrão
        /// </summary>
        [Description("Entrada")]
        ENTRADA,

        /// <summary>
        /// Ajuste
        /// </summary>
        [Description("Ajuste")]
        AJUSTE,

        /// <summary>
        /// Saída em carga manual
        /// </summary>
        [Description("Saída em carga manual")]
        SAIDAMANUAL,

        /// <summary>
        /// Perda, embalador
        /// </summary>
        [Description("Perda")]
        PERDA,
    }
}
