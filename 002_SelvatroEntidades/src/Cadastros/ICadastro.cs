/*
 * Combines four base contracts and adds a comparison with another instance.
 */
using Seldabex.Tools;

namespace Selvatro.Entidades.Cadastros
{
    public interface ICadastro : ICommonColumns, IAuto, IDescricao, IObjectStringIndexer
    {
        bool AlgoDiferente(ICadastro outro);
    }
}
