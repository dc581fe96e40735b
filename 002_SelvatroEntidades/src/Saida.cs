/*
 * Records a stock exit for a product and publishes it as JSON. Saida computes the target quantity
 * and the deviation from it. ToPayload copies these values into a SaidaJson snapshot and
 * serializes it with ToJson.
 */
using System;
using System.ComponentModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    [POCOtoDB(Tipo = POCOType.ProdutoFeito)]
    public class Saida : MqttBaseClass
    {
        public int IDproduto { get; set; }

        public decimal Quantidade { get; set; }

        public MotivoEstoque Motivo { get; set; }        

        [DefaultValue(0)]
        public decimal QuantidadePedido { get; set; }

        [DefaultValue(0)]
        public decimal QuantidadeUmidade { get; set; }

        public decimal? AjusteBalanceiro { get; set; }

        [BDIgnorar]
        [JsonIgnore]
        public decimal QuantidadeProduzir => AjusteBalanceiro ?? QuantidadePedido;

        [BDIgnorar]
        public Produto Produto { get; set; }

        [BDIgnorar]
        public decimal Desvio => Quantidade - QuantidadeProduzir;

        [BDIgnorar]
        public decimal DesvioPorcentagem => QuantidadeProduzir > 0 ? Math.Round(((Quantidade - QuantidadeProduzir) / QuantidadeProduzir) * 100, 1) : 0;

        public override string ToPayload() => new SaidaJson(this).ToJson(true);
    }

    public class SaidaJson
    {
        public int IDproduto { get; set; }

        public string Produto { get; set; }

        public string Descricao { get; set; }

        public string Motivo { get; set; }

        public decimal Quantidade { get; set; }
        public decimal? QuantidadePedido { get; set; }
        public decimal? QuantidadeUmidade { get; set; }

        public DateTime DataHora { get; set; }

        public decimal? AjusteBalanceiro { get; set; }

        public decimal QuantidadeProduzir { get; set; }

        [BDIgnorar]
        public decimal Desvio => QuantidadeProduzir > 0 && Quantidade > 0 ? Quantidade - QuantidadeProduzir : 0;

        [BDIgnorar]
        public decimal DesvioPorcentagem => QuantidadeProduzir > 0 && Quantidade > 0 ? Math.Round(((Quantidade - QuantidadeProduzir) / QuantidadeProduzir) * 100, 1) : 0;

        public SaidaJson(Saida saida)
        {
            // Falls back to DataPadrao.Maquina when the exit has no DataAlteracao.
            DataHora = (saida.DataAlteracao ?? DataPadrao.Maquina);

            Descricao = saida.Descricao;
            Motivo = saida.Motivo.GetDescription();
            IDproduto = saida.IDproduto;
            Produto = saida.Produto?.Descricao;
            Quantidade = saida.Quantidade;
            QuantidadeProduzir = saida.QuantidadeProduzir;
            QuantidadeUmidade = saida.QuantidadeUmidade;
            QuantidadePedido = saida.QuantidadePedido;
            AjusteBalanceiro = saida.AjusteBalanceiro;
        }

    }
}
