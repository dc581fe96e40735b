/*
 * Extends the conveyor's CLP mapping with live state, UI presentation data and cloning;
 * Atualize_se, CLPLeituras and CLPSetups tie it to CLP reads and setup positions.
 */
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public interface IEsteira: ICLPEsteira, IClone<IEsteira>, IObjectStringIndexer
    {
        int? Capacidade { get; set; }

        int? CasasDecimais { get; set; }

        bool? EmUso { get; set; }

        /// <summary>
        /// Pausa and PausaUI, like Ligado and LigadoUI, are separate nullable flags, so the UI
        /// value can differ from the other.
        /// </summary>
        bool? Pausa { get; set; }

        bool? PausaUI { get; set; }

        bool? BoolGenerico { get; set; }

        int? IntGenerico { get; set; }

        bool? Ligado { get; set; }

        bool? LigadoUI { get; set; }

        string IntDescricao { get; set; }

        string BoolDescricao { get; set; }

        bool? PauseSempreVisivel { get; set; }

        byte[] ImagemOn { get; set; }

        byte[] ImagemOff { get; set; }

        string ForeColor { get; set; }

        string Font { get; set; }

        bool EmProducao { get; set; }

        int? TempoLigado { get; set; }

        void Atualize_se();

        IEnumerable<CLPLeitura> CLPLeituras();

        bool AlgoDiferente(IEsteira esteira);

        IEnumerable<CLPPosicao> CLPSetups();
    }
}
