/*
 * Represents one mixer run for a production and its per-product details.
 * MisturadorMovimentoInicial returns the movement already saved on the order or production, or
 * builds a new unsaved one from them. ColocaProdutos attaches Produto objects to the details, and
 * DetalhesConsolidados merges details from several runs by product. MisturadorMovimentoBase holds
 * the keyed and published fields, while MisturadorMovimento adds navigation objects and publishes
 * through a base-type copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades;

[POCOtoDB(Tipo = POCOType.MySql)]
public class MisturadorMovimento : MisturadorMovimentoBase
{
    /// <summary>
    /// coloca os produtos na classe detalhes
    /// </summary>
    /// <param name="produtos"></param>
    public void ColocaProdutos(IEnumerable<Produto> produtos)
    {

        // Details are materialized into a list and reassigned, so the Produto links set below stay
        // on the objects later reads of Detalhes return, even if Detalhes was a deferred query. A
        // null Detalhes throws here.
        var detalhes = Detalhes.ToList();
        foreach (var item in detalhes)
        {

            // Lines without a product ID or already linked are left alone; when no product has a
            // matching Auto the link stays null.
            if (item.IDproduto > 0 && item.Produto == null)
            {
                item.Produto = produtos.FirstOrDefault(m => m.Auto.Equals(item.IDproduto));
            }
        }

        Detalhes = detalhes;
         
    }

    /// <summary>
    /// Publishes a MisturadorMovimentoBase copy, which lacks the Misturador, Pedido, Producao and
    /// Receita navigation properties.
    /// </summary>
    public override string ToPayload() => new MisturadorMovimentoBase(this).ToPayload();
    public static IEnumerable<MisturadorDetalhes> DetalhesConsolidados(IEnumerable<MisturadorMovimento> mixMoves)
    {
        // Null or empty input yields null; movements without details contribute nothing, so input
        // whose movements are all empty yields an empty list.
        if (mixMoves == null || !(mixMoves.Any())) return null;
        var lista = new List<MisturadorDetalhes>();
        foreach (var move in mixMoves)
        {
            if (move.Detalhes != null && move.Detalhes.Any())
            {
                foreach (var item in move.Detalhes)
                {
                    var index = lista.FindIndex(m => m.IDproduto == item.IDproduto);
                    if (index == -1)
                    {
                        // The first detail seen for a product is added as is, not copied, and its
                        // Ciclo is reset to 1, so the caller's detail objects are modified.
                        lista.Add(item);
                        lista[^1].Ciclo = 1;
                        continue;
                    }
                    var detalhe = lista[index];
                    // Later details for the same product add to QuantidadeEfetivo and Segundos and
                    // count one more cycle, while other fields keep the first detail's values. For
                    // example, quantities 10 and 15 for product 7 give 25 with Ciclo 2. A null in
                    // either addend makes that sum null.
                    detalhe.QuantidadeEfetivo = detalhe.QuantidadeEfetivo + item.QuantidadeEfetivo;
                    lista[index].Segundos += item.Segundos;
                    lista[index].Ciclo++;

                }
            }
        }

        return lista;
    }

    public static MisturadorMovimento MisturadorMovimentoInicial(PedidoControleMaster pedido)
    {
        // A movement already saved, with Auto above zero, is returned unchanged rather than
        // rebuilt.
        if (pedido?.Producao?.MisturadorMovimento is not null && pedido.Producao.MisturadorMovimento.Auto > 0)
        {
            return pedido.Producao.MisturadorMovimento;
        }
        // Without a mixer or a saved production there is nothing to build from, so null is
        // returned.
        if (pedido?.Misturador is null || pedido.Producao is null || pedido.Producao.Auto == 0) return null;

        // Repeticoes defaults to one cycle, and IDproducao prefers the order's own value over the
        // production's. Automatico is left unset, unlike the production overload.
        return new MisturadorMovimento
        {
            CiclosPedidos = pedido.Misturador.Repeticoes ?? 1,
            IDpedido = pedido.Auto,
            Descricao = pedido.Descricao,
            IDmisturador = pedido.Misturador.Auto,
            IDproducao = pedido.IDproducao ?? pedido.Producao.Auto,
            IDreceita = pedido.IDreceita,
            Misturador = pedido.Misturador,
            Pedido = pedido,
            Producao = pedido.Producao,
            Receita = pedido.Receita,
            UsuarioInclusao = pedido.UsuarioInclusao,
            Origem = pedido.Origem
        };
    }

    public static MisturadorMovimento MisturadorMovimentoInicial(Producao producao)
    {
        if (producao?.MisturadorMovimento is not null && producao.MisturadorMovimento.Auto > 0)
        {
            return producao.MisturadorMovimento;
        }
        // This overload also needs a linked order with a non-zero ID, and fills IDpedido with
        // that order's ID.
        if (producao?.Misturador is null || producao.PedidoControle is null || producao.Auto == 0 || producao.IDPedido == 0) return null;
        // Builds from the production side: Automatico comes from the mixer's RepeticaoAutomatica,
        // and a missing IDreceita becomes 0.
        return new MisturadorMovimento
        {
            Automatico = producao.Misturador.RepeticaoAutomatica,
            CiclosPedidos = producao.Misturador.Repeticoes ?? 1,
            IDpedido = producao.IDPedido,
            Descricao = producao.Descricao,
            IDmisturador = producao.Misturador.Auto,
            IDproducao = producao.Auto,
            IDreceita = producao.IDreceita ?? 0,
            Misturador = producao.Misturador,
            Pedido = producao.PedidoControle,
            Producao = producao,
            Receita = producao.Receita,
            UsuarioInclusao = producao.UsuarioInclusao,
            Origem = producao.Origem
        };
    }

    #region NaoSerializaveis
    [BDIgnorar]
    public Misturador Misturador { get; set; }
    [BDIgnorar]
    public PedidoControleMaster Pedido { get; set; }
    [BDIgnorar]
    public Producao Producao { get; set; }
    [BDIgnorar]
    public ReceitaCabecalho Receita { get; set; }
    #endregion

}
public class MisturadorMovimentoBase : MqttBaseClass
{
    /// <summary>
    /// IDmisturador and IDproducao together form the key.
    /// </summary>
    [Key]
    public int IDmisturador { get; set; }
    public int IDreceita { get; set; }
    [Key]
    public int IDproducao { get; set; }
    public Concluido Status { get; set; }
    public int? IDpedido { get; set; }
    public int CiclosPedidos { get; set; }
    public bool? Automatico { get; set; }
    public DateTime? DataTermino { get; set; }
    public string ReceitaDescricao { get; set; }

    #region NaoSerializaveis

    [BDIgnorar]
    public virtual IEnumerable<MisturadorDetalhes> Detalhes { get; set; }
    #endregion
    public MisturadorMovimentoBase() { }
    /// <summary>
    /// Copies field by field; Detalhes is the same sequence reference, not a copy.
    /// </summary>
    public MisturadorMovimentoBase(MisturadorMovimento mov)
    {
        Auto = mov.Auto;
        Automatico = mov.Automatico;
        CiclosPedidos = mov.CiclosPedidos;
        DataAlteracao = mov.DataAlteracao;
        DataTermino = mov.DataTermino;
        DataInclusao = mov.DataInclusao;
        DataTransmissao = mov.DataTransmissao;
        Descricao = mov.Descricao;
        IDmisturador = mov.IDmisturador;
        IDpedido = mov.IDpedido;
        IDproducao = mov.IDproducao;
        IDreceita = mov.IDreceita;
        ReceitaDescricao = mov.ReceitaDescricao;
        Status = mov.Status;
        Origem = mov.Origem;
        UsuarioAlteracao = mov.UsuarioAlteracao;
        UsuarioInclusao = mov.UsuarioInclusao;
        Detalhes = mov.Detalhes;

    }
    /// <summary>
    /// The topic joins TopicoBase, Misturador and Painel with slashes.
    /// </summary>
    [BDIgnorar]
    [JsonIgnore]
    public override string TopicPub => $"{TopicoBase}/Misturador/{Painel}";
}
