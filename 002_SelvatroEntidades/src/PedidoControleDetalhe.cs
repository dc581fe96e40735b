namespace Selvatro.Entidades;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

/// <summary>
/// Pedidos para a produção.
/// </summary>
[POCOtoDB(Tipo = POCOType.AutoIncremento)]
public class PedidoControleDetalhe : MqttBaseClass
{
    /// <summary>
    /// ID do Pedido Controle.
    /// </summary>
    [Key]
    public int IDpedido { get; set; }

    /// <summary>
    /// ID do Produto.
    /// </summary>
    [Key]
    public int CodigoProduto { get; set; }

    /// <summary>
    /// Quantidade de 1/m para transporte.
    /// </summary>
    public decimal Quantidade1m { get; set; }

    /// <summary>
    /// Volume em peso.
    /// </summary>
    public decimal QuantidadeVolume { get; set; }

    /// <summary>
    /// Umidade em peso.
    /// </summary>
    public decimal QuantidadeUmidade { get; set; }

    /// <summary>
    /// Porcentagem de umidade.
    /// </summary>
    public decimal UmidadePorcentagem { get; set; }

    /// <summary>
    /// Quantidade a ser reaproveitada.
    /// </summary>
    public decimal QuantidadeReaproveitado { get; set; }

    /// <summary>
    /// Quantidade a ser produzida em caso de OF.
    /// </summary>
    [JsonIgnore]
    [BDIgnorar]
    public decimal QuantidadePedido
    {
        // Amount to produce is volume plus moisture minus the reused amount, never below zero.
        // Example: 1000 + 30 - 200 = 830; with 1200 reused the result is 0, not -170.
        get
        {
            var qti = QuantidadeVolume + QuantidadeUmidade - QuantidadeReaproveitado;
            return qti > decimal.Zero ? qti : decimal.Zero;
        }
    }
    
    [JsonIgnore]
    [BDIgnorar]
    public Produto? Produto { get; set; }

    [BDIgnorar]
    public ProdutoFazer? ProdutoFazer { get; set; }

    [BDIgnorar]
    public ProdutoFeito? ProdutoFeito { get; set; }

    /// <summary>
    /// The payload is built from a separate MQTT shape, so fields added to this entity are not
    /// published unless that shape carries them.
    /// </summary>
    public override string ToPayload()
    {
        return PedidoControleDetalheMQTT.Create(this).ToJson();
    }
}

/// <summary>
/// Two lines are equal only when their Auto values match; two unsaved lines that share an Auto
/// value count as the same line.
/// </summary>
public class PedidoControleDetalheComparer : IEqualityComparer<PedidoControleDetalhe>
{
    public bool Equals (PedidoControleDetalhe? x, PedidoControleDetalhe? y)
    {
        if (x is null && y is null)
        {
            return true;
        }

        if ((x is null) || (y is null))
        {
            return false;
        }

        // Auto is the only field compared, so lines with different products or quantities but the
        // same Auto are equal.
        return x.Auto == y.Auto;
    }

    public int GetHashCode ([DisallowNull] PedidoControleDetalhe obj)
    {
        return obj.Auto.GetHashCode();
    }
}
