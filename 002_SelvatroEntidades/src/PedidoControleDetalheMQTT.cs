/*
 * Flat copy of one order detail line, built from a PedidoControleDetalhe by Create. It carries
 * quantities, balance adjustments, dates and the product name as plain properties.
 * QuantidadePedido is computed on each read and marked JsonIgnore, so System.Text.Json output
 * leaves it out.
 */
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public class PedidoControleDetalheMQTT
    {
        public int Auto { get; set; }
        public int IDpedido { get; set; }
        public int CodigoProduto { get; set; }
        public TipoMaterial TipoMaterial { get; set; }
        public string? Produto { get; set; }
        public decimal Quantidade1m { get; set; }
        public decimal QuantidadeVolume { get; set; }
        public decimal QuantidadeUmidade { get; set; }
        public decimal UmidadePorcentagem { get; set; }
        public decimal QuantidadeReaproveitado { get; set; }
        /// <summary>
        /// Ajuste feito no Balanceiro
        /// </summary>
        public decimal? QuantidadeAjusteBalanceiro { get; set; }
        /// <summary>
        /// Percentual de ajuste já calculado na camada de présentação
        /// </summary>
        public decimal? PorcentagemAjusteBalanceiro { get; set; }
        /// <summary>
        /// Quantidade de ajuste a ser enviado ao CLP
        /// </summary>
        public decimal QuantidadeAjustadaCLP { get; set; }
        /// <summary>
        /// Quantidade de materiais realmente pesada
        /// </summary>
        public decimal QuantidadeEfetivo { get; set; }
        /// <summary>
        /// Quantidade de materiais teorica para pesar materiais + ajuste teorico no balanceiro
        /// </summary>
        public decimal QuantidadeTeorico { get; set; }
        /// <summary>
        /// Volume mais umidade menos reaproveitado, nunca negativo
        /// </summary>
        [BDIgnorar]
        [JsonIgnore]
        public decimal QuantidadePedido 
        { 
            get
            {
                // Clamped at zero. Volume 10 plus moisture 0.5 minus reused 2 gives 8.5, while
                // reused 12 would give -1.5 and so returns 0.
                decimal pedido = this.QuantidadeVolume + this.QuantidadeUmidade - this.QuantidadeReaproveitado;
                if (pedido > 0)
                    return pedido;
                else
                    return 0;
            }
        }
        public DateTime DataHora { get; set; }
        public DateTime? DataTermino { get; set; }
        public DateTime? DataEnviado { get; set; }
        public static PedidoControleDetalheMQTT Create(PedidoControleDetalhe obj)
        {
            PedidoControleDetalheMQTT cd = new PedidoControleDetalheMQTT() { Auto = obj.Auto, CodigoProduto = obj.CodigoProduto };
            // Falls back to DataPadrao.Brasilia when the source has no DataAlteracao.
            cd.DataHora = obj.DataAlteracao??DataPadrao.Brasilia;
            cd.IDpedido = obj.IDpedido;
            cd.Quantidade1m = obj.Quantidade1m;
            cd.QuantidadeReaproveitado = obj.QuantidadeReaproveitado;
            cd.QuantidadeUmidade = obj.QuantidadeUmidade;
            cd.QuantidadeVolume = obj.QuantidadeVolume;
            cd.UmidadePorcentagem = obj.UmidadePorcentagem;
            // If ProdutoFazer or ProdutoFeito is null, the nullable fields taken from them stay
            // null, the decimal fields become 0, and QuantidadeAjustadaCLP becomes decimal.Zero.
            cd.PorcentagemAjusteBalanceiro = obj.ProdutoFazer?.AjusteteBalanceiroPorcentagem;
            cd.QuantidadeAjustadaCLP = obj.ProdutoFeito?.ReajusteUmidade ?? decimal.Zero;
            cd.QuantidadeAjusteBalanceiro = obj.ProdutoFazer?.AjusteBalanceiro;
            cd.QuantidadeTeorico = obj.ProdutoFazer?.Teorico()??0;
            cd.QuantidadeEfetivo = obj.ProdutoFeito?.QuantidadeEfetivo??0;
            cd.DataEnviado = obj.ProdutoFazer?.DataEnviado;
            cd.DataTermino = obj.ProdutoFeito?.DataTermino;
            // Takes the product from obj.Produto, or else from ProdutoFazer.Produto.
            Produto? produto = obj.Produto;
            produto ??= obj.ProdutoFazer?.Produto;
            if (produto!=null)
            {
                cd.Produto = produto.Descricao;
                cd.TipoMaterial = produto.TipoMaterial;
            }else
            {
                // With neither product present, the name falls back to ProdutoFazer's own
                // Descricao, which may be null. TipoMaterial then keeps its default value.
                cd.Produto = obj.ProdutoFazer?.Descricao;
            }
                
            return cd;
        }
    }
}
