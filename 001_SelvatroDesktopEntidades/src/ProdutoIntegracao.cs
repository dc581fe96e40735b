/*
 * Integration code and three descriptions stored per product. The id and the Produto link are kept
 * consistent; only the link is marked BDIgnorar.
 */
using Selvatro.Entidades;
using Seldabex.Tools;

namespace Selvatro.Desktop.Entidades;

public class ProdutoIntegracao : CommonColumns
{
    private int _id;
    private Produto _produto;

    [System.ComponentModel.DataAnnotations.Key]
    public int IDproduto
    {
        get
        {
            if (_produto != null) return _produto.Auto;
            return _id;
        }
        set
        {
            // A different id swaps the linked product for a stub with only Auto set; the same id
            // keeps the loaded instance.
            if (_produto == null || _produto.Auto != value) this._produto = new Produto() { Auto = value };

            _id = value;
        }
    }

    [BDIgnorar]
    public Produto Produto
    {
        get
        {
            return _produto;
        }
        set
        {
            if (value == null) _id = 0;
            else _id = value.Auto;

            _produto = value;
        }
    }

    public string CodigoIntegracao { get; set; }
    public string Descricao1 { get; set; }
    public string Descricao2 { get; set; }
    public string Descricao3 { get; set; }
}
