/*
 * Models stock movements for products and for mixer runs. Estoque records a previous balance plus
 * a signed movement, builds outgoing entries from produced items, and publishes itself through the
 * flattened EstoqueJson shape. MisturadorDetalhes holds one product line of a mixer movement per
 * cycle. MisturadorDetalheComparer treats two lines as equal when their movement, product and
 * cycle keys all match, so it can drive Distinct or set lookups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.Json.Serialization;
using Seldabex.Tools;


namespace Selvatro.Entidades;

[POCOtoDB(Tipo = POCOType.MySql)]
public class Estoque : MqttBaseClass, IAuto
{
    #region Serializaveis
    public MotivoEstoque Motivo { get; set; }
    public int IDproduto { get; set; }
    public decimal Anterior { get; set; }
    public decimal Movimento { get; set; }

    #endregion

    #region NaoSerializaveis
    [BDIgnorar]
    [JsonIgnore]
    public virtual string ToDisplayMember
    {
        get
        {
            
            // Prefers the linked product's description and falls back to this entry's own
            // Descricao when no Produto is attached.
            return Produto != null ? Produto.Descricao : Descricao;
           
        }
    }

    [BDIgnorar]
    public decimal Atual
    {
        get
        {
            // Derived on each read, not stored: Anterior 100 with Movimento -12.5 gives Atual
            // 87.5.
            return Anterior + Movimento;
        }
    }

    [BDIgnorar]
    public Produto Produto { get; set; }
    #endregion

    #region Metodos

    #region Static

    /// <summary>
    /// Deferred projection: each enumeration creates fresh Estoque objects, one per produced item,
    /// all marked SAIDA with Anterior 0. Movimento is forced non-positive, so QuantidadeEfetivo
    /// 12.5 becomes -12.5, while -3 or 0 pass through unchanged.
    /// </summary>
    public static IEnumerable<Estoque> Convert(IEnumerable<ProdutoFeito> itens)
    {
        return itens.Select(i => new Estoque
        {
            Anterior = 0,
            Descricao = $"Receita ID {i.IDproducao}",
            Motivo = MotivoEstoque.SAIDA,
            IDproduto = i.ID2,
            Movimento = i.QuantidadeEfetivo > 0 ? i.QuantidadeEfetivo * -1 : i.QuantidadeEfetivo,
            Produto = i.Produto
        });
    }

    /// <summary>
    /// Single-item form of the same mapping, built at once, with the same sign rule for Movimento.
    /// </summary>
    public static Estoque Convert(ProdutoFeito item)
    {
        return new Estoque
        {
            Anterior = 0,
            Descricao = $"Receita ID {item.IDproducao}",
            Motivo = MotivoEstoque.SAIDA,
            IDproduto = item.ID2,
            Movimento = item.QuantidadeEfetivo > 0 ? item.QuantidadeEfetivo * -1 : item.QuantidadeEfetivo,
            Produto = item.Produto
        };
    }
    #endregion

    #region Serializadores

    /// <summary>
    /// Metodo para serializar dados para payload
    /// Considerar isso para MQTT
    /// </summary>
    /// <returns>JsonString</returns>
    public override string ToPayload()
    {
        // Serializes the EstoqueJson shape rather than this entity, so the payload carries the
        // motive as its description text, the product as its description and the computed Atual.
        return new EstoqueJson(this).ToJson(false);
    }

    internal class EstoqueJson
    {
        public string Descricao { get; set; }
        public string Motivo { get; set; }
        public int IDproduto { get; set; }
        public string Produto { get; set; }
        public decimal Anterior { get; set; }
        public decimal Movimento { get; set; }
        public DateTime DataHora { get; set; }
        public decimal Atual { get; set; }

        public EstoqueJson(Estoque estoque)
        {
            Descricao = estoque.Descricao;
            Motivo = EnumExtensions.GetDescription(estoque.Motivo);
            IDproduto = estoque.IDproduto;
            Produto = estoque.Produto?.Descricao;
            Anterior = estoque.Anterior;
            Movimento = estoque.Movimento;
            // With no DataAlteracao, DataHora falls back to DataPadrao.Maquina, so it always has a
            // value.
            DataHora = estoque.DataAlteracao ?? DataPadrao.Maquina;
            Atual = estoque.Atual;
        }
    }
    #endregion
    #endregion
}
/// <summary>
/// The three Key properties form a composite key of movement, product and cycle.
/// </summary>
[POCOtoDB(Tipo = POCOType.MySql)]
public class MisturadorDetalhes : Basico
{
    [Key]
    public int IDMisturadorMovimento { get; set; }
    [Key]
    public int IDproduto { get; set; }
    [Key]
    public int Ciclo { get; set; }
    public decimal? QuantidadeTeorico { get; set; }
    public decimal? QuantidadeEfetivo { get; set; }
    public double? Segundos { get; set; }
    public decimal? UmidadeQuantidade { get; set; }
    public decimal? UmidadePorcentagem { get; set; }
    public decimal? TotalPedido
    {
        get
        {
            // Lifted decimal addition: QuantidadeTeorico 100 plus UmidadeQuantidade 5 gives 105,
            // but a null in either operand makes TotalPedido null.
            var x = QuantidadeTeorico;
            var y = UmidadeQuantidade;
            return (x + y);
        }
    }


    [BDIgnorar]
    public Produto Produto { get; set; } = null;

    [BDIgnorar]
    [JsonIgnore]
    public MisturadorMovimento MisturadorMovimento { get; set; }
}


public class MisturadorDetalheComparer : IEqualityComparer<MisturadorDetalhes>
{
    /// <summary>
    /// Identity rests only on the three key fields; quantities, timings and linked objects are
    /// ignored.
    /// </summary>
    public bool Equals(MisturadorDetalhes x, MisturadorDetalhes y)
    {
        if (x == null && y == null) return false;
        if (x == null || y == null) return false;
        if (x.IDMisturadorMovimento != y.IDMisturadorMovimento) return false;
        if (x.IDproduto != y.IDproduto) return false;
        if (x.Ciclo != y.Ciclo) return false;
        return true;
    }

    /// <summary>
    /// The hash uses the same movement, product and cycle keys as equality, so equal items land in
    /// the same bucket.
    /// </summary>
    public int GetHashCode(MisturadorDetalhes obj) => HashCode.Combine(obj.IDMisturadorMovimento, obj.IDproduto, obj.Ciclo);

}
