using System.ComponentModel;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Tipos de material da BD de seleção. Nas funções extensíveis SelvatroManager3 é possível criar novos tipos por reflection caso necessário.
    /// </summary>
    public enum TipoMaterial
    {
        /// <summary>
        /// Explicit numbers keep stored values stable. NONE = 0 is also the default of an
        /// uninitialised field.
        /// </summary>
        [Description("Nenhum selecionado")]
        NONE = 0,

        [Description("Agregado graúdo")]
        AGREGADO_GRAUDO = 1,

        [Description("Agregado miúdo")]
        AGREGADO_MIUDO = 2,

        [Description("Cimento")]
        CIMENTO = 3,

        [Description("Água")]
        AGUA = 4,

        [Description("Aditivo")]
        ADITIVO = 5,

        /// <summary>
        /// Short and display names used by the controls, same values.
        /// </summary>
        AG = AGREGADO_GRAUDO, AM = AGREGADO_MIUDO, CIM = CIMENTO, H2O = AGUA, AD = ADITIVO,
        Agregado = AGREGADO_GRAUDO, Cimento = CIMENTO, ÁGUA = AGUA, Aditivo = ADITIVO,
    }
}
