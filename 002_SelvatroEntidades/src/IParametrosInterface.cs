/*
 * Parameter contract tied to an optional CLP position, refreshed from a sequence of CLP reads
 * through Atualize_se.
 */
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public interface IParametrosInterface : IAuto, IToString
    {
        string ControlName { get; }

        CLPPosicao? CLPPosicao { get; set; }

        bool? EmUso { get; set; }

        void Atualize_se(IEnumerable<CLPLeitura> leituras);
    }
}
