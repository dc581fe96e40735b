/*
 * Adds a mixer's live values to its CLP mapping: repetitions, mix and gate times, state flags and
 * buffer levels, plus refresh, read and setup calls.
 */
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public interface IMisturador : ICLPMisturador, IObjectStringIndexer
    {
        int? Repeticoes { get; set; }

        int? RepeticaoAtual { get; set; }

        bool? RepeticaoAutomatica { get; set; }

        int? TempoComportaAberta { get; set; }

        int? TempoMisturaInicial { get; set; }

        int? TempoMisturaFinal { get; set; }

        bool? Ligado { get; set; }

        bool? ComportaFechada { get; set; }

        bool? MassaPronta { get; set; }

        bool? ComandoAbrirComporta { get; set; }

        bool? UsuarioAbreComporta { get; set; }

        /// <summary>
        /// PulmaoCheio and PulmaoVazio are read-only, unlike the other flags, so callers cannot set
        /// them through this interface.
        /// </summary>
        bool? PulmaoCheio { get; }

        bool? PulmaoVazio { get; }

        bool? NivelPulmaoBloqueiaAbreComporta { get; set; }

        void Atualize_se();

        IEnumerable<CLPLeitura> CLPLeituras();

        IEnumerable<CLPPosicao> CLPSetups();
    }
}
