/*
 * Declares what a load exposes: its scale, the order and product being fed, live valve, vibrator
 * and pause flags, manual and automatic weights, averaging values, alarm state, and the PLC
 * readings and setups it needs. A default member folds the produced cycles into one accumulated
 * cycle. CargaComparer counts two loads as equal when either Auto or RegisterCarga matches.
 */
using Seldabex.Tools;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.Data.SqlTypes;

namespace Selvatro.Entidades
{
    public interface ICarga : ICLPCarga, IAuto
    {
        IBalanca Balanca { get; set; }
        void Clear();
        decimal? Capacidade { get; set; }
        int? CasasDecimaisReajuste { get; set; }
        bool? EmUso { get; set; }
        bool Carregando { get; set; }
        bool VibradorInsuflador { get; set; }
        bool VibradorInsufladorUI { get; set; }
        bool Valvula { get; set; }
        bool AberturaUI { get; set; }
        bool Pausa { get; set; }
        bool? Exibir { get; set; }
        int Fino { get; set; }
        int? IDProdutoNoCLP { get; }
        OrdemCargaDetalhes OrdemCarga { get; set; }
        decimal EfetivoTotal { get; }
        decimal? PesoNoAutomatico { get; set; }
        int? PesoVooEfetivo { get; set; }
        int? PesoVooTeorico { get; set; }
        bool? ControlaEstoque { get; set; }
        decimal? EstoqueAtual { get; set; }
        bool? HabilitaLimiteCargaManual { get; set; }

        [BDIgnorar]
        bool EmCargaProducao { get; set; }
        [BDIgnorar]
        bool EmCargaProducaoChanged { get; set; }
        [BDIgnorar]
        double? EmCargaTempo { get; set; }
        [BDIgnorar]
        bool EfetivoSalvo { get; set; }

        [BDIgnorar]
        Producao Producao { get; set; }
        [BDIgnorar]
        Produto Produto { get; set; }
        [BDIgnorar]
        ProdutoFazer ProdutoFazer { get; set; }
        [BDIgnorar]
        ProdutoFeito ProdutoFeito { get; set; }
        [BDIgnorar, JsonIgnore]
        List<ProdutoFeitoCiclo> ProdutoFeitoCiclos { get; set; }
        [BDIgnorar, JsonIgnore]
        ProdutoFeitoCiclo ProdutoFeitoCicloAcumulado
        {
            // A missing list is first replaced with an empty one and stays assigned. With no
            // cycles, the result is null.
            get
            {
                ProdutoFeitoCiclos ??= new List<ProdutoFeitoCiclo>();
                ProdutoFeitoCiclo ultimo = ProdutoFeitoCiclos.LastOrDefault();
                if (ultimo == null)
                {
                    return null;
                }
                // The totals go on a copy of the last cycle, so the cycles keep their own
                // quantities and each read sums the same values.
                ProdutoFeitoCiclo ciclo = new ProdutoFeitoCiclo { ID2 = ultimo.ID2, IDproducao = ultimo.IDproducao, Ciclo = ultimo.Ciclo, DataConclusao = ultimo.DataConclusao, Produto = ultimo.Produto, Producao = ultimo.Producao, CaixaSilo = ultimo.CaixaSilo };
                // Quantities are summed over every cycle. For example, manual amounts of 10 and 12
                // give a QuantidadeManual of 22.
                ciclo.QuantidadeAutomatico = ProdutoFeitoCiclos.Sum(m => m.QuantidadeAutomatico);
                ciclo.QuantidadeManual = ProdutoFeitoCiclos.Sum(m => m.QuantidadeManual);
                // When ProdutoFazer is set, its Teorico() replaces the per-cycle sum of
                // theoretical amounts.
                ciclo.Teorico = ProdutoFazer == null ? ProdutoFeitoCiclos.Sum(m => m.Teorico) : ProdutoFazer.Teorico();
                return ciclo;
            }
        }

        [BDIgnorar, JsonIgnore]
        Stopwatch Stopwatch { get; set; }

        ICarga Clone();

        decimal? ManualPeso { get; }
        bool ManualSalvo { get; set; }
        bool ManualCaptura { get; set; }

        decimal? ManualEmProducaoPeso { get; set; }
        bool ManualEmProducaoSalvo { get; set; }
        bool ManualEmProducaoCaptura { get; set; }

        int? MediaV4Final { get; set; }
        int? MediaV4A1 { get; set; }
        int? MediaV4A2 { get; set; }
        int? MediaV4A3 { get; set; }
        int? MediaV4A4 { get; set; }
        int? MediaV8Final { get; set; }
        int? MediaV8A1 { get; set; }
        int? MediaV8A2 { get; set; }
        int? MediaV8A3 { get; set; }
        int? MediaV8A4 { get; set; }


        bool EmCargaControleInterno { get; set; }
        IEnumerable<CLPLeitura> CLPLeituras();
        IEnumerable<CLPPosicao> CLPSetups();
        IEnumerable<CLPErros> CLPErros { get; set; }
        List<Alarme> AlarmesEmCurso { get; set; }
        bool EmErro { get; set; }
        bool? Hidrometro { get; set; }
        int? CimentoDirecao { get; set; }
        GrupoMateriais? GrupoMateriais { get; set; }

        void ResetTimer();
        void Atualize_se();

        bool AlgoDiferente(ICarga outra);
        ICarga ToSaveJson();
        public void VerificaAlarmes(PedidoControleMaster pedidoAtual);
    }

    public class CargaComparer : IEqualityComparer<ICarga>
    {
        public bool Equals(ICarga x, ICarga y)
        {
            if (x == null && y == null) return true;
            if (x == null || y == null) return false;

            // A match on either key is enough, so loads with the same Auto but different
            // RegisterCarga still count as equal.
            if (x.Auto == y.Auto || x.RegisterCarga == y.RegisterCarga) return true;
            
            return false;
        }

        public int GetHashCode(ICarga obj)
        {
            // Equals matches on either Auto or RegisterCarga, so only a constant hash keeps
            // every pair of equal loads in the same bucket.
            return 0;
        }
    }
}
