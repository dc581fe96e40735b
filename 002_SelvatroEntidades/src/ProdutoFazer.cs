/*
 * Describes one product a scale must weigh for a production: the ordered quantity, an optional
 * override in AjusteBalanceiro, moisture figures and a split into cycles. Teorico picks the
 * target, using the override when it is set and the ordered quantity otherwise. QuantidadeProduzir
 * and QuantidadePorCiclo are derived from that target. Clone copies through a JSON round trip, and
 * TrocaCaixa uses it to move an item to another product and silo. Equal compares quantity fields,
 * including the computed ones, instead of identity.
 */
namespace Selvatro.Entidades;

using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Seldabex.Tools;

/// <summary>
/// Produto a ser feito na balança.
/// </summary>
[POCOtoDB(Tipo = POCOType.AutoIncremento)]
public class ProdutoFazer : ProdutoProducaoBase
{
    /// <summary>
    /// The QuantidadePorCiclo getter recomputes from Teorico and Ciclos on every read and stores
    /// the result here. The setter only writes this field, storing null as 0.
    /// </summary>
    private decimal qtiPorCiclo = 0;
    private decimal? ajusteBalanceiro;

    private decimal? _percent;

    /// <summary>
    ///  Obtém ou define a qti do pedido.
    /// </summary>
    public decimal QuantidadePedido { get; set; }

    [JsonPropertyName("AjusteBalanceiro")]
    public decimal? AjusteBalanceiro
    {
        get => this.ajusteBalanceiro;
        set => this.ajusteBalanceiro = value;
    }

    public decimal? AjusteteBalanceiroPorcentagem { get; set; }

    /// <summary>
    /// Obtém ou define a qti da umidade.
    /// </summary>
    public decimal? QuantidadeUmidade { get; set; }

    public decimal? PorcentagemUmidade { get; set; }

    public decimal? QuantidadePorCiclo
    {
        get
        {
            this.qtiPorCiclo = this.ProduzirPorCiclo();
            return this.qtiPorCiclo;
        }

        set => this.qtiPorCiclo = value ?? 0;
    }

    public int? Ciclos { get; set; }

    private decimal ProduzirPorCiclo()
    {
        // Ciclos of null, 0 or 1 means a single cycle. For example, a target of 900 with Ciclos 3
        // gives 300 per cycle. No rounding is applied, so 1000 over 3 cycles gives 333.333...
        if (this.Ciclos is not null && this.Ciclos > 1)
        {
            return this.Teorico() / (decimal)this.Ciclos;
        }

        return this.Teorico();
    }

    [BDIgnorar]
    public decimal Teorico()
    {
        // Zero comes back when the order is zero and the override is either null or zero.
        if (this.QuantidadePedido == decimal.Zero && (this.AjusteBalanceiro ?? 0) == decimal.Zero)
        {
            return decimal.Zero;
        }

        // A non-null override always wins, even a zero one. An order of 500 with AjusteBalanceiro
        // 0 returns 0, not 500.
        if (this.AjusteBalanceiro is null)
        {
            return this.QuantidadePedido;
        }

        return this.AjusteBalanceiro.Value;
    }

    [BDIgnorar]
    [JsonIgnore]
    public decimal QuantidadeProduzir => this.Teorico();

    [BDIgnorar]
    public ProdutoUmidade? Umidade { get; set; }

    public int OrdemCarga { get; set; }

    public DateTime? DataRecebido { get; set; }

    public DateTime? DataEnviado { get; set; }

    [BDIgnorar]
    public override string ToString()
    {
        return $"ProdutoFazer {{" +
            $"{(this.Produto?.Descricao ?? this.Descricao)}, " +
            $"Qti: {this.QuantidadePedido}, " +
            $"Ajuste: {this.AjusteBalanceiro ?? 0}, " +
            $"Produção: {this.IDproducao}}}";
    }

    public string ToToolTip()
    {
        StringBuilder sB = new ();

        sB.AppendLine($"{this.Produto?.Descricao ?? this.Descricao}");
        sB.AppendLine($"Qti: {this.QuantidadePedido}");
        sB.AppendLine($"Ajuste: {this.AjusteBalanceiro ?? 0}");
        if (this.Producao is not null)
        {
            sB.Append($"Produção: {this.Producao.Descricao}");
        }
        else
        {
            sB.Append($"Produção: {this.IDproducao}");
        }

        return sB.ToString();
    }

    [BDIgnorar]
    public ProdutoFazer Clone()
    {
        // The copy is made by serialising and deserialising, so only what the JSON carries reaches
        // the new object.
        return this.ToJson().FromJson<ProdutoFazer>();
    }

    [BDIgnorar]
    public bool Equal([DisallowNull] ProdutoFazer other)
    {
        // DisallowNull is only an annotation, so a null argument can still reach this check, and
        // it returns false.
        if (other is null)
        {
            return false;
        }

        if (object.ReferenceEquals(this, other))
        {
            return true;
        }

        if (!object.Equals(this.ID2, other.ID2))
        {
            return false;
        }

        if (!object.Equals(this.IDproducao, other.IDproducao))
        {
            return false;
        }

        if (!object.Equals(this.QuantidadeUmidade, other.QuantidadeUmidade))
        {
            return false;
        }

        if (!object.Equals(this.QuantidadePedido, other.QuantidadePedido))
        {
            return false;
        }

        if (!object.Equals(this.AjusteBalanceiro, other.AjusteBalanceiro))
        {
            return false;
        }

        if (!object.Equals(this.PorcentagemUmidade, other.PorcentagemUmidade))
        {
            return false;
        }

        // Teorico depends only on fields already compared above, so this check cannot differ here.
        // The per-cycle check below catches a Ciclos difference that changes the result, for
        // example 600 split into 2 cycles versus 3.
        if (!object.Equals(this.QuantidadeProduzir, other.QuantidadeProduzir))
        {
            return false;
        }

        if (!object.Equals(this.QuantidadePorCiclo, other.QuantidadePorCiclo))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Builds a separate item for another product. Auto is zeroed so the copy does not carry the
    /// original's key. Silo, product code, product and moisture are taken from produto, while
    /// quantities, IDproducao and every other copied field stay as in the original.
    /// </summary>
    public static ProdutoFazer TrocaCaixa(ProdutoFazer original, Produto produto)
    {
        var novoItem = original.Clone();
        novoItem.Auto = 0;
        novoItem.CaixaSilo = produto.CaixaSilo;
        novoItem.ID2 = produto.Auto;
        novoItem.Produto = produto;
        novoItem.Umidade = produto.Umidade;
        return novoItem;
    }
}
