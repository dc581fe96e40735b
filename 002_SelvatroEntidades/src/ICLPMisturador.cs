/*
 * Maps a mixer onto CLP positions, register numbers and coil numbers, and inherits description,
 * auto, clone and common-column contracts; IMisturador builds on it with the live values.
 */
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public interface ICLPMisturador : IAuto, IDescricao, IClone<ICLPMisturador>, ICommonColumns
    {
        CLPPosicao? ConfigTempoMisturaInicial { get; set; }

        CLPPosicao? ConfigTempoMisturaFinal { get; set; }

        CLPPosicao? ConfigTempoComportaAberta { get; set; }

        CLPPosicao? TempoComportaNaoFechou { get; set; }

        CLPPosicao? TempoComportaNaoAbriu { get; set; }

        CLPPosicao? TipoComporta { get; set; }

        /// <summary>
        /// Register members are nullable ints, so a mixer may leave any of these unmapped.
        /// </summary>
        int? RegisterTempoMisturaInicial { get; set; }

        int? RegisterTempoMisturaFinal { get; set; }

        int? RegisterTempoComportaAberta { get; set; }

        int? RegisterRepeticoes { get; set; }

        int? RegisterRepeticaoAtual { get; set; }

        /// <summary>
        /// CoilLigado and CoilFechada are the only non-nullable members here, so every implementer
        /// always holds a value for both.
        /// </summary>
        int CoilLigado { get; set; }

        int CoilFechada { get; set; }

        int? CoilAberturaUI { get; set; }

        int? CoilPausa { get; set; }

        int? CoilAutomatico { get; set; }

        int? CoilMassaPronta { get; set; }

        int? CoilAbrirComporta { get; set; }

        int? CoilFinalCarga { get; set; }

        int? CoilPulmaoVazio { get; set; }

        int? CoilPulmaoCheio { get; set; }
    }
}
