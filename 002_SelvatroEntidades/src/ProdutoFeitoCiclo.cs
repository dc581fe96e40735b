using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    /// <summary>
    /// V3.4
    /// Tabela utilizada no commit formacarregamento para gravar os dados
    /// de cada ciclo de pesagem
    /// </summary>
    [POCOtoDB(Tipo = POCOType.ProdutoFeito)]
    public class ProdutoFeitoCiclo : Basico, IProducaoControle
    {
        /// <summary>
        /// ID2, IDproducao and Ciclo together form the key, so one row per weighing cycle of a
        /// product in a production.
        /// </summary>
        [Key]
        public int ID2 { get; set; }

        [Key]
        public int IDproducao { get; set; }

        [Key]
        public int Ciclo { get; set; }

        public DateTime DataConclusao { get; set; }

        public decimal Teorico { get; set; }

        [DefaultValue(0)]
        public decimal QuantidadeAutomatico { get; set; }

        [DefaultValue(0)]
        public decimal QuantidadeManual { get; set; }

        // V3.9b
        [BDIgnorar]
        [JsonIgnore]
        public decimal QuantidadeTotal => QuantidadeAutomatico + QuantidadeManual;

        /// <summary>
        /// V3.9b
        /// Produção enviada na mensagem de início
        /// de produção.
        /// </summary>
        [BDIgnorar]
        [JsonIgnore]
        public Producao Producao { get; set; }


        /// <summary>
        /// Produto / Formula enviada na mensagem de início
        /// de produção.
        /// </summary>
        [BDIgnorar]
        public Produto Produto { get; set; }

        /// <summary>
        /// Single store behind CaixaSilo and Carga; setting one overwrites the other.
        /// </summary>
        private ICarga _carga = null;

        /// <summary>
        /// Caixa / Silo enviada na mensagem de início
        /// de produção.
        /// </summary>
        [BDIgnorar]
        [JsonIgnore]
        public ICarga CaixaSilo 
        { 
            get => _carga; 
            set => _carga = value; 
        }

        /// <summary>
        /// Caixa / Silo enviada na mensagem de início
        /// de produção.
        /// </summary>
        [BDIgnorar]
        [JsonIgnore]
        public CargaBase Carga
        {
            // Recomputed from the stored ICarga on each read.
            get => _carga.ToCargaBase();
            set => _carga = value;
        }

        [BDIgnorar]
        public override string ToString()
        {
            // Falls back to the base Descricao when no Produto is loaded.
            return $"ProdutoCiclo {{{Produto?.Descricao ?? Descricao}, Teórico: {Teorico}, Efetivo: {QuantidadeTotal}, Produção: {IDproducao}}}";
        }
    }
}
