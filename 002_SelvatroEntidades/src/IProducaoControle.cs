/*
 * Adds two integer identifiers, IDproducao and ID2, to the auto contract.
 */
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public interface IProducaoControle : IAuto
    {
        int IDproducao { get; set; }

        int ID2 { get; set; }
    }
}
