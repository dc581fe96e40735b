/*
 * Pairs a load object (ICarga) from the shared entities with its display settings: fonts and
 * colors for the numeric, description and timer texts, the progress bar and the pause image.
 * Whenever a load is assigned, its live state, such as valves, vibrator, pause and current cycle,
 * is copied onto this wrapper. JSON input goes through JsonCaixaSilo, which passes only the six
 * known load types on to the CaixaSilo setter, so deserialized silos get their state copied too.
 * Equality and hashing use IDCaixaSilo alone. The conversion methods turn a single load, or a list
 * of ProdutoFazer, into theoretical-versus-effective grid rows.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Selvatro.Entidades;
using Seldabex.Tools;

namespace Selvatro.Desktop.Entidades
{
    [POCOtoDB(POCOType.SELVATRO)]
    public class CaixaSiloExtensao() : CommonColumns, IDescricao, IEquatable<CaixaSiloExtensao>, IClone<CaixaSiloExtensao>
    {
        private int _id;
        private ICarga _caixaSilo;
        [Key]
        public int IDCaixaSilo { get => _id; set => _id = value; }
        public string Descricao { get; set; }
        /// <summary>
        /// IDbalanca is a plain value and is not derived from the Balanca reference; Clone copies
        /// the two separately.
        /// </summary>
        public int IDbalanca { get; set; }
        /// <summary>
        /// Assigning null sets the id to 0 and returns, leaving the state copied from the previous
        /// load untouched. For a real load, the id becomes its Auto and a non-empty description
        /// replaces the current one. ValvulaGrosso and RoscaMotobomba both take the load's Valvula,
        /// and CicloAtual is 0 when the load has no accumulated cycle record. TipoMaterial is
        /// updated only when the load has a product.
        /// </summary>
        [BDIgnorar, JsonIgnore]
        public virtual ICarga CaixaSilo
        {
            get => _caixaSilo;
            set 
            { 
                _caixaSilo = value; 
                _id = value is not null ? value.Auto : 0;
                if (value is null) return;
                if (!string.IsNullOrEmpty(value.Descricao)) Descricao = value.Descricao;
                VibradorInsuflador = value.VibradorInsuflador;
                ValvulaGrosso = value.Valvula;
                RoscaMotobomba = value.Valvula;
                Pausa = value.Pausa;
                CicloAtual = value.ProdutoFeitoCicloAcumulado?.Ciclo ?? 0;
                if (value.Produto is not null)
                    TipoMaterial = value.Produto.TipoMaterial;
            }
        }
        /// <summary>
        /// Faz a conversão da classe JSON para a classe de balança original do Selvatro.Entidde
        /// </summary>
        [JsonPropertyName("CaixaSilo")]
        [BDIgnorar]
        public ICarga JsonCaixaSilo
        {
            get => _caixaSilo;
            set
            {
                // Routing through CaixaSilo rather than the field means JSON input also refreshes
                // the copied state. Any other ICarga type ends up as a null assignment, which
                // resets IDCaixaSilo to 0.
                if (value is AgregadoCarga) CaixaSilo = (AgregadoCarga)value;
                else if (value is AditivoCarga) CaixaSilo = (AditivoCarga)value;
                else if (value is AguaCarga) CaixaSilo = (AguaCarga)value;
                else if (value is CimentoCarga) CaixaSilo = (CimentoCarga)value;
                else if (value is FibraCarga) CaixaSilo = (FibraCarga)value;
                else if (value is SilicaCarga) CaixaSilo = (SilicaCarga)value;
                else CaixaSilo = null;
            }
        }
        [BDIgnorar]
        public static string DisplayMember => "Descricao";
        [BDIgnorar]
        public static string ValueMember => "IDCaixaSilo";
        public string NumericoForeColor { get; set; }
        public string NumericoFont { get; set; }
        public string DescricaoForeColor { get; set; }
        public string DescricaoFont { get; set; }
        public string TimerForeColor { get; set; }
        public string TimerFont { get; set; }
        public bool? ProgressBarApresentar { get; set; }
        [DefaultValue(false)]
        public bool ImagemPauseSempreVisivel { get; set; }
        /// <summary>
        /// Usado primordialmente para formatar o que irá ser mostrado na HomeCaixaSilo, caso o tipo seja agregado irá ser apresentado de forma diferente
        /// </summary>
        public TipoMaterial? TipoMaterial { get; set; }
        [BDIgnorar]
        public bool? VibradorInsuflador { get; private set; }
        [BDIgnorar]
        public bool? ValvulaGrosso { get; private set; }
        [BDIgnorar]
        public bool? ValvulaFino { get; private set; }
        [BDIgnorar]
        public bool? RoscaMotobomba { get; private set; }
        [BDIgnorar]
        public bool? Pausa { get; private set; }
        [BDIgnorar]
        public int? CicloAtual { get; private set; }
        [BDIgnorar]
        public BalancaExtensao Balanca { get; set; }
        /// <summary>
        /// For example, IDCaixaSilo 7 gives "caixaSilo7".
        /// </summary>
        [BDIgnorar]
        /// <summary>
        /// Retorna o nome que precisa ser usado para achar o controle baseado na string que vem do JSON caso a descrição não funcione
        /// </summary>
        public string ControlName => $"caixaSilo{_id}";

        /// <summary>
        /// Only IDCaixaSilo is compared, so two silos with the same id but different settings are
        /// equal; GetHashCode below uses the same id to stay consistent with this.
        /// </summary>
        public bool Equals(CaixaSiloExtensao other)
        {
            if (other is null) return false;
            return IDCaixaSilo.Equals(other.IDCaixaSilo);
        }

        public override int GetHashCode()
        {
            return IDCaixaSilo.GetHashCode();
        }

        public CaixaSiloExtensao Clone()
        {
            // Balanca is copied as the same reference, not cloned; BalancaExtensao.Clone redirects
            // it afterwards when a whole scale is cloned.
            CaixaSiloExtensao novo = new CaixaSiloExtensao()
            {
                Balanca = Balanca,
                CicloAtual = CicloAtual is null ? null : CicloAtual.Value,
                IDbalanca = IDbalanca,
                IDCaixaSilo = IDCaixaSilo,
                ImagemPauseSempreVisivel = ImagemPauseSempreVisivel,
                Pausa = Pausa is null ? null : Pausa.Value,
                ProgressBarApresentar = ProgressBarApresentar is null ? null : ProgressBarApresentar.Value,
                RoscaMotobomba = RoscaMotobomba is null ? null : RoscaMotobomba.Value,
                ValvulaFino = ValvulaFino is null ? null : ValvulaFino.Value,
                ValvulaGrosso = ValvulaGrosso is null ? null : ValvulaGrosso.Value,
                VibradorInsuflador = VibradorInsuflador is null ? null : VibradorInsuflador.Value,
                TipoMaterial = TipoMaterial,
            };
            // Assigning the cloned load runs the CaixaSilo setter, which overwrites the copied
            // IDCaixaSilo with the load's Auto and re-reads the copied state. When CaixaSilo is
            // null or of another type, no case matches and the values copied above stay.
            switch (CaixaSilo)
            {
                case AgregadoCarga B: novo.CaixaSilo = B.Clone();break;
                case AditivoCarga B: novo.CaixaSilo = B.Clone(); break;
                case AguaCarga B: novo.CaixaSilo = B.Clone(); break;
                case CimentoCarga B: novo.CaixaSilo = B.Clone(); break;
                case FibraCarga B: novo.CaixaSilo = B.Clone(); break;
                case SilicaCarga B: novo.CaixaSilo = B.Clone(); break;
            }
            // Descricao is set after the load assignment, so a non-empty description from the
            // source wins over the one the setter took from the load. Empty strings in the source
            // become null in the copy.
            if (!string.IsNullOrEmpty(Descricao)) novo.Descricao = Descricao.AsSpan().ToString();
            if (!string.IsNullOrEmpty(NumericoFont)) novo.NumericoFont = NumericoFont.AsSpan().ToString();
            if (!string.IsNullOrEmpty(NumericoForeColor)) novo.NumericoForeColor = NumericoForeColor.AsSpan().ToString();
            if (!string.IsNullOrEmpty(DescricaoFont)) novo.DescricaoFont = DescricaoFont.AsSpan().ToString();
            if (!string.IsNullOrEmpty(DescricaoForeColor)) novo.DescricaoForeColor = DescricaoForeColor.AsSpan().ToString();
            if (!string.IsNullOrEmpty(TimerFont)) novo.TimerFont = TimerFont.AsSpan().ToString();
            if (!string.IsNullOrEmpty(TimerForeColor)) novo.TimerForeColor = TimerForeColor.AsSpan().ToString();
            return novo;
        }
        public override string ToString()
        {
            // A silo described "A" with id 7, on a scale described "B" with IDbalanca 3, gives
            // "A|caixaSilo7|Balanca:B(3)".
            return $"{Descricao}|{ControlName}|Balanca:{Balanca?.Descricao}({IDbalanca})";
        }
    }
    public static class CaixaSiloConversoes
    {
        /// <summary>
        /// Converte uma carga da tabela produção para uma carga DGV
        /// </summary>
        public static DGVTeoricoEfetivo ToDGVTeoricoEfetivo(this ICarga carga, IEnumerable<Produto> produtos)
        {
            DGVTeoricoEfetivo retorno;
            // Returns null when either product or the production is missing, when the effective
            // total is 0, or when ProdutoFeito.CalculaTeorico over ProdutoFazer yields null or 0;
            // such loads produce no row.
            if (carga.ProdutoFazer is null || carga.ProdutoFeito is null) return null;
            if (carga.Producao is null) return null;
            if (carga.EfetivoTotal == 0) return null;
            decimal teorico = carga.ProdutoFeito.CalculaTeorico(carga.ProdutoFazer) ?? 0;
            if (teorico == 0) return null;
            // Without a scale, IDbalanca and Ciclo default to 0; the scale-level
            // ToDGVTeoricoEfetivo fills a 0 IDbalanca afterwards.
            retorno = new()
            {
                DescricaoProduto = carga.ProdutoFazer?.Descricao,
                DescricaoProducao = carga.Producao.Descricao,
                Efetivo = carga.EfetivoTotal,
                IDbalanca = carga.Balanca?.Auto ?? 0,
                IDproducao = carga.Producao.Auto,
                IDProduto = carga.ProdutoFazer.ID2,
                Ciclo = carga.Balanca?.CicloAtual ?? 0,
                Teorico = teorico,
            };
            return retorno;
        }
        /// <summary>
        /// Converte uma lista de Produtos que são de tipo ProdutoFazer para DGVTeoricoEfetivo
        /// </summary>
        public static IEnumerable<DGVTeoricoEfetivo> ToDGVTeoricoEfetivo(this IEnumerable<ProdutoFazer> lista)
        {
            // A null or empty list returns null, not an empty sequence.
            if (lista is null || !lista.Any()) return null;
            List<DGVTeoricoEfetivo> retorno = new List<DGVTeoricoEfetivo>();
            foreach (var item in lista)
            {
                // Rows built here carry Efetivo 0 and leave IDbalanca at its default; Teorico
                // comes from each item's Teorico(), and a null Ciclos becomes 0.
                DGVTeoricoEfetivo D = new DGVTeoricoEfetivo()
                {
                    DescricaoProduto = item.Descricao,
                    Efetivo = 0,
                    IDproducao = item.IDproducao,
                    IDProduto = item.ID2,
                    Ciclo = item.Ciclos ?? 0,
                    Teorico = item.Teorico(),
                };
                retorno.Add(D);
            }
            return retorno;
        }
    }
}
