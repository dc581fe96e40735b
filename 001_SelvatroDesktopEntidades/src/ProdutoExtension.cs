/*
 * Desktop-side extension of a product, keyed by product id. Its links to scale, silo and
 * integration data are marked BDIgnorar.
 */
using Selvatro.Entidades;
using Seldabex.Tools;

namespace Selvatro.Desktop.Entidades;

public class ProdutoExtension : CommonColumns, IToString
{
    private int _id;
    private Produto _produto;

    [System.ComponentModel.DataAnnotations.Key]
    public int IDproduto
    {
        get
        {
            // A linked product's Auto takes precedence over the stored _id.
            if (_produto != null) return _produto.Auto;
            return _id;
        }
        set
        {
            // An id that differs from the linked product replaces it with a stub holding only
            // Auto. For example, setting 7 while Produto.Auto is 3 discards the loaded product.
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
            // Assigning null resets the id to 0, so the key and the link stay in step.
            if (value == null) _id = 0;
            else _id = value.Auto;

            _produto = value;
        }
    }

    [BDIgnorar]
    public BalancaExtensao BalancaExtensao { get; set; }

    [BDIgnorar]
    public CaixaSiloExtensao SiloExtensao { get; set; }

    [BDIgnorar]
    public ProdutoIntegracao Integracao { get; set; }

    [BDIgnorar]
    public override string ToString() => this.ToJson(false);
}
