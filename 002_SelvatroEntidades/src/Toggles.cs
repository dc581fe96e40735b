namespace Selvatro.Entidades
{
    /// <summary>
    /// Utilizado para alternar entre ligado e desligado, no campo Valor ou Valor1 da CLPPosicao.
    /// Aperta e volta
    /// Aperta e alterna mesmo quando solta - usado para resets
    /// Switch
    /// </summary>
    public class Alternancia : ParametrosInterface
    {
        /// <summary>
        /// The "tgl" prefix is added in front of the base control name.
        /// </summary>
        [BDIgnorarAttribute()]
        public override string ControlName => "tgl" + base.ControlName;
        /// <summary>
        /// Only 0, 1 and 2 are listed; other values are not mapped here.
        /// </summary>
        public int ToggleStyle { get; set; }            // Botão só (0), switch preto (1), switch cinza (2)
        public string TextoAjuda { get; set; }           // Texto que aparece na tooltip
        /// <summary>
        /// Sets which user level may operate this toggle.
        /// </summary>
        public UsuarioNivel UsuarioNivel { get; set; }   // Usuário padrão, adm ou desenvolvedor não pode liberar avançado
    }

    /// <summary>
    /// Utilizado apenas no modo avancado - nao pode ser usado no modo padrão, mesmo que alterando a gridPosicoes
    /// Alternancia com textos variáveis
    /// </summary>
    public class AlternanciaAvancado : Alternancia
    {
        /// <summary>
        /// The base already adds "tgl", so the resulting name begins with "tgltglX".
        /// </summary>
        [BDIgnorarAttribute()]
        public override string ControlName => "tglX" + base.ControlName;
        public string TrueText { get; set; }
        public string FalseText { get; set; }
    }

}
