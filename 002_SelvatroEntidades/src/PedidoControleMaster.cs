/*
 * Holds one production order. Its header fields are stored through POCOtoDB, and the properties
 * marked BDIgnorar carry related entities that are loaded separately and never persisted.
 * ColocaProdutos fills the Produto reference on the order's detail items, and on the linked
 * production's to-make and made items, by matching product codes against a supplied list. It
 * leaves any Produto that is already set untouched. ToPayload serialises the order through
 * PedidoMQTT, and TopicPub builds the topic it is published on from TopicoBase and Painel.
 */
namespace Selvatro.Entidades;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.Json.Serialization;

/// <summary>
/// Pedidos para a produção.
/// </summary>
[POCOtoDB(Tipo = POCOType.AutoIncremento)]
public class PedidoControleMaster : MqttBaseClass
{
    /// <summary>
    /// Lacre do pedido.
    /// </summary>
    public string? Lacre { get; set; }

    /// <summary>
    /// ID da receita do pedido.
    /// </summary>
    public int IDreceita { get; set; }

    /// <summary>
    /// Volume total do pedido.
    /// </summary>
    public decimal Volume { get; set; }

    public int? IDcliente { get; set; }

    public int? IDcaminhao { get; set; }

    public int? IDmotorista { get; set; }

    public int? IDobra { get; set; }

    /// <summary>
    /// ID da produção do pedido.
    /// </summary>
    public int? IDproducao { get; set; }
    
    public string? CodigoIntegracao { get; set; }

    public int? IDreceitaReaproveitada { get; set; }

    public decimal? VolumeReaproveitado { get; set; }

    public bool UsarUmidade { get; set; } = false;

    public Concluido Concluido { get; set; }

    public int? Lastro { get; set; }

    public int? CorteAguaPorM { get; set; }

    public DateTime? DataEscrito { get; set; }

    public DateTime? DataRetorno { get; set; }

    [BDIgnorar]
    public IEnumerable<PedidoControleDetalhe>? Itens { get; set; }

    [BDIgnorar]
    public Caminhao? Caminhao { get; set; }

    [BDIgnorar]
    public Motorista? Motorista { get; set; }
    
    [BDIgnorar]
    public ReceitaCabecalho? Receita { get; set; }

    [BDIgnorar]
    public ReceitaCabecalho? ReceitaReaproveitada { get; set; }
    
    [BDIgnorar]
    public Cliente? Cliente { get; set; }

    [BDIgnorar]
    public Obra? Obra { get; set; }

    [BDIgnorar]
    public Misturador? Misturador { get; set; }

    [BDIgnorar]
    public Producao? Producao { get; set; }

    /// <summary>
    /// Método coloca os produtos na tag Produto das variaveis.
    /// </summary>
    /// <param name="produtos">Lista de produto.</param>
    public void ColocaProdutos(IEnumerable<Produto> produtos)
    {
        // Itens must be non-null before this call, because ToList throws on null. The list is
        // materialised so that writing it back at 206 keeps the very objects that received
        // Produto, even when Itens was a deferred query that would build new objects on each
        // enumeration.
        var itens = this.Itens!.ToList();
        foreach (var item in itens)
        {
            // Only items with a positive code and no Produto yet are looked up. A code with no
            // match in produtos leaves Produto null.
            if (item.CodigoProduto > 0 && item.Produto is null)
            {
                // This is a linear scan of produtos for each item. If several products share the
                // same Auto, the first one wins.
                item.Produto = produtos.FirstOrDefault(m => m.Auto.Equals(item.CodigoProduto));
            }
        }

        this.Itens = itens;

        // The production is optional. Without it, only the order's own detail items are filled.
        if (this.Producao is not null)
        {
            if (this.Producao.ItensFazer is not null && this.Producao.ItensFazer.Any())
            {
                var lFazer = this.Producao.ItensFazer.ToList();
                foreach (var item in lFazer)
                {
                    // For production items, ID2 holds the product code that is matched against
                    // Auto, under the same rules as the detail items.
                    if (item.ID2 > 0 && item.Produto is null)
                    {
                        item.Produto = produtos.FirstOrDefault(m => m.Auto.Equals(item.ID2));
                    }
                }

                // The materialised list is written back for the same reason as Itens, so the
                // filled objects are the ones kept.
                this.Producao.ItensFazer = lFazer;
            }

            if (this.Producao.ItensFeito is not null && this.Producao.ItensFeito.Any())
            {
                var lFeito = this.Producao.ItensFeito.ToList();
                foreach (var item in lFeito)
                {
                    if (item.ID2 > 0 && item.Produto is null)
                    {
                        item.Produto = produtos.FirstOrDefault(m => m.Auto.Equals(item.ID2));
                    }
                }

                this.Producao.ItensFeito = lFeito;
            }
        }
    }

    public override string ToPayload()
    {
        return PedidoMQTT.Create(this).ToJson(true);
    }

    /// <summary>
    /// Kept out of both JSON and the database. For example, TopicoBase "base" and Painel "2" give
    /// "base/PedidoConcluido/2".
    /// </summary>
    [JsonIgnore]
    [BDIgnorar]
    public override string TopicPub => $"{TopicoBase}/PedidoConcluido/{Painel}";
}
