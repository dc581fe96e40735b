/*
 * Contract for a scale: its kind, loads, capacity, limits and option flags, then the state tagged
 * BDIgnorar, then operations to clone, compare, refresh and list PLC reads and setups.
 */
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    /// <summary>
    /// A scale: its PLC addresses, its setup, the loads it weighs and the state read from the PLC.
    /// </summary>
    public interface IBalanca : ICLPBalanca
    {
        BalancaTipo IDBalanca { get; }
        /// <summary>
        /// May be null; the BalancaBase comparison treats a null list and an empty one alike.
        /// </summary>
        List<ICarga> Cargas { get; set; }
        int? Capacidade { get; set; }
        int? CargaMinima { get; set; }
        int? Margem { get; set; }
        int? CasasDecimais { get; set; }
        bool? EmUso { get; set; }
        bool? Exibir { get; set; }
        bool? UsaVibrador { get; set; }
        bool? UsaInsuflador { get; set; }
        bool? HabilitaLimiteCargaManual { get; set; }

        [BDIgnorar]
        decimal Peso { get; }
        /// <summary>
        /// A raw int; EtapasDaBalanca names the values 0 to 2.
        /// </summary>
        [BDIgnorar]
        int Etapa { get; }
        [BDIgnorar]
        int? OrdemCarga { get; }
        [BDIgnorar]
        Producao Producao { get; set; }
        [BDIgnorar]
        int ProducaoID { get; set; }
        [BDIgnorar]
        int? CicloAtual { get; set; }
        [BDIgnorar]
        bool Valvula { get; set; }
        [BDIgnorar]
        bool Vibrador { get; set; }
        [BDIgnorar]
        bool VibradorUI { get; set; }
        [BDIgnorar]
        bool Insuflador { get; set; }
        [BDIgnorar]
        bool InsufladorUI { get; set; }
        [BDIgnorar]
        bool Descarregando { get; set; }
        [BDIgnorar]
        bool? Pausa { get; set; }
        [BDIgnorar]
        bool EmErro { get; set; }
        [BDIgnorar]
        IEnumerable<Alarme> AlarmesEmCurso { get; set; }

        IBalanca Clone();
        /// <summary>
        /// The implementations shown throw ArgumentException when outra is a different kind of
        /// scale.
        /// </summary>
        bool AlgoDiferente(IBalanca outra);
        void Atualize_se();
        IEnumerable<CLPLeitura> CLPLeituras();
        IEnumerable<CLPPosicao> CLPSetups();
        IBalanca ToSaveJson();
    }
}
