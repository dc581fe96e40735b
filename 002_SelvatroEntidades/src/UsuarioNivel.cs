using System.ComponentModel;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Enum com os níveis de usuários
    /// </summary>
    public enum UsuarioNivel
    {
        /// <summary>
        /// Levels are ordered, so a higher number means more access.
        /// </summary>
        [Description("Nível 0 - Visualização")]
        NONE = 0,

        [Description("Nível 1 - Balanceiro")]
        BALANCEIRO = 1,

        [Description("Nível 2 - Administrativo")]
        ADMINISTRATIVO = 2,

        [Description("Master - Automação")]
        MASTER = 3,

        /// <summary>
        /// Names used by the controls: the scale operator, and the view-only level.
        /// </summary>
        Operador = BALANCEIRO,
        Nenhum = NONE, SemAcesso = NONE, All = NONE,
    }
}
