/*
 * Holds one configuration snapshot and publishes it over MQTT. The snapshot covers the individual
 * scales, the scale lists and many collections of records. Callers lock on Lock while they use the
 * instance. Balancas merges every non-null scale into a new list, and ToString serializes the
 * whole object as JSON. ToPayload serializes only a smaller view built by the nested CLPDataJson,
 * which copies the general variables, products, setups, errors and moisture entries plus a
 * timestamp.
 */
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public class CLPData : MqttBaseClass, IToString
    {
        /// <summary>
        /// Created once per instance and exposed only through Lock, so every caller that locks on
        /// Lock serializes access to this instance alone.
        /// </summary>
        private object _lock = new object();
        /// <summary>
        /// Use para lock(Lock) sempre ao lidar com este objeto
        /// </summary>
        [JsonIgnore, BDIgnorar]
        public object Lock { get => _lock; }
        private bool _carregado;
        [JsonIgnore, BDIgnorar]
        public bool Carregado { get => _carregado; }
        public BalancaAgregado BalancaAgregado { get; set; }
        public BalancaCimento BalancaCimento { get; set; }
        public BalancaAditivo BalancaAditivo { get; set; }
        public BalancaAgua BalancaAgua { get; set; }
        public BalancaFibra BalancaFibra { get; set; }
        public BalancaSilica BalancaSilica { get; set; }
        public List<BalancaAgregado> BalancaCaixaAgregados { get; set; }
        public List<BalancaCimento> BalancaSiloCimentos { get; set; }
        public CLPVariaveisGerais CLPVariaveisGerais { get; set; }
        public OrdemCargaPadrao OrdemCargaPadrao { get; set; }
        public IEnumerable<Producao> Fila { get; set; }
        public IEnumerable<Produto> Produtos { get; set; }
        public IEnumerable<ReceitaCabecalho> Receitas { get; set; }
        public IEnumerable<CLPLeitura> CLPLeitura { get; set; }
        public IEnumerable<SequenciaDescarga> SequenciaDescargas { get; set; }
        public IEnumerable<CLPSetup> CLPSetups { get; set; }
        public IEnumerable<CoilImagem> CoilsImagens { get; set; }
        public IEnumerable<Acionador> Acionadores { get; set; }
        public IEnumerable<RegisterApresenta> RegistersEmTexto { get; set; }
        public IEnumerable<Alternancia> Seletores { get; set; }
        public IEnumerable<AlternanciaAvancado> SeletoresAvancados { get; set; }
        public IEnumerable<CLPErros> CLPErros { get; set; }
        public IEnumerable<ProdutoPainelExterno> PainelExterno { get; set; }
        public IEnumerable<ProdutoUmidade> Umidades { get; set; }
        public IEnumerable<Esteira> Esteiras { get; set; }
        public IEnumerable<Misturador> Misturadores { get; set; }
        public IEnumerable<Usuario> Usuarios { get; set; }
        public IEnumerable<Caminhao> Caminhoes { get; set; }
        public IEnumerable<Motorista> Motoristas { get; set; }
        public IEnumerable<Cliente> Clientes { get; set; }
        public IEnumerable<Obra> Obras { get; set; }

        /// <summary>
        /// Builds a new list on every read, in a fixed order: aditivo, agregado, agua, cimento,
        /// fibra, silica, then the caixa list and the silo list. Null scales and null or empty
        /// lists are skipped, so with only BalancaAgua set and two caixas the result holds three
        /// items. Adding to the returned list does not change this object, and JsonIgnore keeps the
        /// merged list out of the JSON so no scale is written twice.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<IBalanca> Balancas { get
            {
                var balancas = new List<IBalanca>();
                if (this.BalancaAditivo != null)
                    balancas.Add(this.BalancaAditivo);
                if (this.BalancaAgregado != null)
                    balancas.Add(this.BalancaAgregado);
                if (this.BalancaAgua != null)
                    balancas.Add(this.BalancaAgua);
                if (this.BalancaCimento != null)
                    balancas.Add(this.BalancaCimento);
                if (this.BalancaFibra != null)
                    balancas.Add(this.BalancaFibra);
                if (this.BalancaSilica != null)
                    balancas.Add(this.BalancaSilica);
                if (BalancaCaixaAgregados != null && BalancaCaixaAgregados.Count > 0)
                    balancas.AddRange(BalancaCaixaAgregados);
                if (BalancaSiloCimentos != null && BalancaSiloCimentos.Count > 0)
                    balancas.AddRange(BalancaSiloCimentos);
                return balancas;
            } }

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
            return this.ToJson();
        }

        [JsonIgnore, BDIgnorar]
        public override string TopicPub
        {
            get
            {
                // The topic is the base topic plus /CONFIG/ and the panel, so Painel 3 gives the
                // suffix /CONFIG/3.
                return TopicoBase + $"/CONFIG/{Painel}";
            }
        }

        public override string ToPayload()
        {
            // Unlike ToString, the payload carries only the members copied into CLPDataJson.
            // Scales, recipes, the queue and the other lists are left out.
            return new CLPDataJson(this).ToJson();
        }
        internal class CLPDataJson
        {
            public CLPDataJson(CLPData saida)
            {
                // A null DataAlteracao falls back to DataPadrao.Maquina, so DataHora always has a
                // value in the payload.
                DataHora = saida.DataAlteracao ?? DataPadrao.Maquina;
                this.CLPVariaveisGerais = saida.CLPVariaveisGerais;
                // Each product is wrapped in ProdutoToMqtt and the sequence is read once into a
                // list. A null source leaves the property null rather than empty, and the setups,
                // errors and moisture lists below follow the same rule.
                this.Produtos = saida.Produtos?.Select(m => new ProdutoToMqtt(m)).ToList();
                this.CLPSetups = saida.CLPSetups?.ToList();
                (this.CLPErros) = saida.CLPErros?.ToList();
                (this.Umidades) = saida.Umidades?.ToList();
            }
            public CLPVariaveisGerais CLPVariaveisGerais { get; set; }
            public IEnumerable<ProdutoToMqtt> Produtos { get; set; }
            public IEnumerable<CLPSetup> CLPSetups { get; set; }
            public IEnumerable<CLPErros> CLPErros { get; set; }
            public IEnumerable<ProdutoUmidade> Umidades { get; set; }
            public DateTime DataHora { get; set; }
        }
    }
}
