// Stand-in for the maker's library Seldabex.Tools (not to be had): the small interfaces its entity
// classes share.
namespace Seldabex.Tools
{
    public interface IAuto
    {
        int Auto { get; set; }
    }

    public interface IDescricao
    {
        string Descricao { get; set; }
    }

    public interface IClone<T>
    {
        T Clone();
    }

    public interface IToString
    {
        string ToString();
    }

    public interface ICommonColumns
    {
        DateTime? DataAlteracao { get; set; }
        DateTime? DataInclusao { get; set; }
        string UsuarioAlteracao { get; set; }
        string UsuarioInclusao { get; set; }
        string Origem { get; set; }
    }

    /// <summary>Read and write a property by its name.</summary>
    public interface IObjectStringIndexer
    {
        object this[string propertyName] { get; set; }
    }
}
