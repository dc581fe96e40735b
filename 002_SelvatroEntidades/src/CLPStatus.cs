/*
 * Carries one status snapshot: connection flags, controller readings, general variables, the
 * scales, products in production and alarms. Balancas gathers every scale into one list. ToString
 * serializes the whole snapshot as JSON, and JsonIgnore leaves the merged list out of it.
 */
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public class CLPStatus : Basico, IToString
    {
        /// <summary>
        /// Status de conexão
        /// </summary>
        public bool Conectado { get; set; }
        /// <summary>
        /// Este serviço não usa o driver PLC
        /// </summary>
        public bool SemCLP { get; set; }
        public IEnumerable<CLPLeitura> CLPRegistersCoils { get; set; }
        public CLPVariaveisGerais CLPVariaveisGerais { get; set; }
        public BalancaAgregado BalancaAgregado { get; set; }
        public BalancaCimento BalancaCimento { get; set; }
        public BalancaAditivo BalancaAditivo { get; set; }
        public BalancaAgua BalancaAgua { get; set; }
        public BalancaFibra BalancaFibra { get; set; }
        public BalancaSilica BalancaSilica { get; set; }
        public IEnumerable<BalancaAgregado> BalancaCaixaAgregados { get; set; }
        public IEnumerable<BalancaCimento> BalancaSiloCimentos { get; set; }
        public IEnumerable<ProdutoFeito> ProdutosEmProducao { get; set; }
        public AgregadoEmCarga AgregadoTowgo { get; set; }
        public Alarme Alarme { get; set; }
        public IEnumerable<Alarme> Alarmes { get; set; }

        [JsonIgnore]
        public IEnumerable<IBalanca> Balancas
        {
            get
            {
                // Unlike the list checks below, the six single scales are always added, even when
                // null. The result therefore has at least six entries and may contain nulls, and
                // with nothing set it returns six null entries.
                var balancas = new List<IBalanca>()
                {
                    this.BalancaAditivo,
                    this.BalancaAgregado,
                    this.BalancaAgua,
                    this.BalancaCimento,
                    this.BalancaFibra,
                    this.BalancaSilica
                };
                // Null or empty sequences are skipped, and the caixa scales always come before the
                // silo scales.
                if (BalancaCaixaAgregados != null && BalancaCaixaAgregados.Any())
                    balancas.AddRange(BalancaCaixaAgregados);
                if (BalancaSiloCimentos != null && BalancaSiloCimentos.Any())
                    balancas.AddRange(BalancaSiloCimentos);
                return balancas;
            }
        }
        public override DateTime? DataAlteracao
        {
            get => base.DataAlteracao;
            set
            {
                base.DataAlteracao = value;
            }
        }

        public override string ToString()
        {
            // The ToJson extension writes every property except Balancas, which JsonIgnore
            // excludes.
            return this.ToJson();
        }
    }
}
