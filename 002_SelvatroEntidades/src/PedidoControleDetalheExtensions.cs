/*
 * Flattens an order's detail lines into MQTT detail records for a production, in three passes.
 * First it makes one record per order line, with its planned and done production items attached.
 * Then it adds records for planned items no order line covered. Last it adds records for done
 * items still missing, or updates records whose effective quantity differs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selvatro.Entidades
{
    public static class PedidoControleDetalheExtensions
    {
        public static IEnumerable<PedidoControleDetalheMQTT> ToPedidoControleDetalheMQTT(this IEnumerable<PedidoControleDetalhe> lista, Producao producao)
        {
            // Returns null when there are no order lines or the production has no planned items.
            if (lista == null || !lista.Any()) return null;
            if (producao?.ItensFazer is null || !producao.ItensFazer.Any()) return null;

            List<PedidoControleDetalheMQTT> detalhes = new List<PedidoControleDetalheMQTT>();

            foreach (var item in lista)
            {
                // Matches by product code and writes the matches onto the input items, so the
                // caller's order lines are changed.
                item.ProdutoFazer = producao?.ItensFazer?.FirstOrDefault(m => m.ID2 == item.CodigoProduto);
                item.ProdutoFeito = producao?.ItensFeito?.FirstOrDefault(m => m.ID2 == item.CodigoProduto);

                var detalheMQTT = PedidoControleDetalheMQTT.Create(item);

                if (detalheMQTT is not null)
                {
                    detalhes.Add(detalheMQTT);
                }
            }


            // Records added in the later passes take the first positive order ID found among the
            // lines, or 0.
            var idpedido = lista.FirstOrDefault(m => m.IDpedido > 0)?.IDpedido ?? 0;
            foreach (var item in producao.ItensFazer)
            {
                // Only planned items whose product code is not already present get a record; their
                // quantities come from the production item, with the 1m and reused amounts set to
                // zero.
                if (!detalhes.Any(m => m.CodigoProduto.Equals(item.ID2)))

                {

                    var detalheMQTT = new PedidoControleDetalheMQTT
                    {
                        CodigoProduto = item.ID2,
                        IDpedido = idpedido,
                        PorcentagemAjusteBalanceiro = item.AjusteteBalanceiroPorcentagem,
                        Produto = item.Produto?.Descricao ?? item.Descricao,
                        TipoMaterial = item.Produto?.TipoMaterial ?? TipoMaterial.NONE,
                        Quantidade1m = 0,
                        QuantidadeAjusteBalanceiro = item.AjusteBalanceiro,
                        QuantidadeReaproveitado = 0,
                        QuantidadeUmidade = item.QuantidadeUmidade ?? 0,
                        QuantidadeVolume = item.QuantidadePedido,
                        QuantidadeTeorico = item.Teorico(),
                        DataEnviado = item.DataEnviado
                    };
                    detalhes.Add(detalheMQTT);
                }
            }
            // A done item with no record gets one carrying only its effective quantity, end time
            // and CLP adjustment. An existing record has its QuantidadeEfetivo overwritten when
            // the values differ; for example, recorded 10 and done 12 gives 12.
            foreach (var item in producao.ItensFeito ?? Enumerable.Empty<ProdutoFeito>())
            {
                var detalhe = detalhes.Find(m => m.CodigoProduto.Equals(item.ID2));
                if (detalhe is null)
                {

                    detalhe = new PedidoControleDetalheMQTT
                    {
                        CodigoProduto = item.ID2,
                        IDpedido = idpedido,
                        PorcentagemAjusteBalanceiro = 0,
                        Produto = item.Produto?.Descricao ?? item.Descricao,
                        TipoMaterial = item.Produto?.TipoMaterial ?? TipoMaterial.NONE,
                        Quantidade1m = 0,
                        QuantidadeReaproveitado = 0,
                        QuantidadeUmidade = 0,
                        QuantidadeVolume = 0,
                        QuantidadeTeorico = 0,
                        DataTermino = item.DataTermino,
                        QuantidadeAjustadaCLP = item.ReajusteUmidade ?? 0,
                        QuantidadeEfetivo=item.QuantidadeEfetivo,
                        UmidadePorcentagem = 0,
                    };
                    detalhes.Add(detalhe);
                }
                else if(detalhe.QuantidadeEfetivo!=item.QuantidadeEfetivo)
                {
                    detalhe.QuantidadeEfetivo = item.QuantidadeEfetivo;
                }
            }


            return detalhes;
        }
    }
}
