/*
 * Pairs a scale object from the shared entities with per-scale display settings (colors, font,
 * images). Whenever a scale is assigned, its live readings, such as valve, vibrator and weight,
 * are copied onto this wrapper. JSON input goes through JsonBalanca, which keeps only the six
 * known scale types. Clone rebuilds the whole graph, including the wrapped scale and each silo,
 * and points each silo's back-reference at the new copy. A comparer matches wrappers by scale ID
 * alone, and extension methods turn a scale's loads into theoretical-versus-effective grid rows,
 * with cement scales collapsed into a single row.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Selvatro.Entidades;
using Seldabex.Tools;

namespace Selvatro.Desktop.Entidades
{
    [POCOtoDB(POCOType.SELVATRO)]
    public class BalancaExtensao(): CommonColumns, IDescricao, IClone<BalancaExtensao>
    {
        private int _id;
        private IBalanca _balanca;
        [Key]
        public int IDbalanca { get => _id; set => _id = value; }
        public string Descricao { get; set; }
        /// <summary>
        /// Assigning a scale copies its Auto into IDbalanca and refreshes Vibrador, Comporta and
        /// Peso from its Vibrador, Valvula and Peso. The description is taken from the scale only
        /// while this one is empty, so a description already set here survives.
        /// </summary>
        [BDIgnorar, JsonIgnore]
        public IBalanca Balanca
        {
            get => _balanca;
            set 
            { 
                _balanca = value; 
                _id = value.Auto;
                if (string.IsNullOrEmpty(Descricao)) Descricao = value.Descricao;
                Vibrador = value.Vibrador;
                Comporta = value.Valvula;
                Peso = value.Peso;
            }
        }
        /// <summary>
        /// Faz a conversão da classe JSON para a classe de balança original do Selvatro.Entidde
        /// </summary>
        [JsonPropertyName("Balanca")]
        [BDIgnorar]
        public IBalanca JsonBalanca
        {
            get => _balanca;
            set
            {
                // Only the six concrete scale types are kept; any other implementation or a null
                // value clears the wrapped scale, and IDbalanca then keeps its previous value.
                // Unlike Balanca, this setter does not refresh Vibrador, Comporta or Peso.
                if (value is BalancaAgregado) _balanca = (BalancaAgregado)value;
                else if (value is BalancaAditivo) _balanca = (BalancaAditivo)value;
                else if (value is BalancaAgua) _balanca = (BalancaAgua)value;
                else if (value is BalancaCimento) _balanca = (BalancaCimento)value;
                else if (value is BalancaFibra) _balanca = (BalancaFibra)value;
                else if (value is BalancaSilica) _balanca = (BalancaSilica)value;
                else _balanca = null;
                if (_balanca != null) _id = _balanca.Auto;
                // Unlike the Balanca setter, a non-empty description from JSON replaces the
                // current one; a null value (no scale saved) leaves it.
                if (!string.IsNullOrEmpty(value?.Descricao)) Descricao = value.Descricao;
            }
        }
        public string ForeColor { get; set; }
        public string Font { get; set; }
        [BDIgnorar]
        public static string DisplayMember => "Descricao";
        [BDIgnorar]
        public static string ValueMember => "IDbalanca";
        public byte[] ImagemCaixa { get; set; }
        public byte[] ImagemVibradorOff { get; set; }
        public byte[] ImagemVibradorOn { get; set; }
        public byte[] ImagemComportaOff { get; set; }
        public byte[] ImagemComportaOn { get; set; }
        [DefaultValue(false)]
        public bool ImagemPauseSempreVisivel { get; set; }
        /// <summary>
        /// Ciclo has a private setter and, in this class, receives a value only inside Clone.
        /// </summary>
        [BDIgnorar]
        public int? Ciclo { get; private set; }
        [BDIgnorar]
        public bool Vibrador { get; private set; }
        [BDIgnorar]
        public bool Comporta { get; private set; }
        [BDIgnorar]
        public decimal Peso { get; set; }
        /// <summary>
        /// Observação: Essa propriedade é usada primáriamente em balanças que possuem mais de uma carga, apesar que não fará diferença usa-la em balanças que possuem apenas uma carga
        /// </summary>
        [BDIgnorar]
        public List<CaixaSiloExtensao> CaixasSilos { get; set; }
        /// <summary>
        /// Built from the backing id, so IDbalanca 3 gives "balanca3"; it changes whenever Balanca
        /// or JsonBalanca replaces the id.
        /// </summary>
        [BDIgnorar]
        /// <summary>
        /// Retorna o nome que precisa ser usado para achar o controle baseado na string que vem do JSON
        /// </summary>
        public string ControlName => $"balanca{_id}";
        public BalancaExtensao Clone()
        {
            // Each image array is copied into a new array, so the copy does not share buffers with
            // the source.
            BalancaExtensao novo = new BalancaExtensao()
            {
                Ciclo = Ciclo,
                IDbalanca = IDbalanca,

                ImagemCaixa = ImagemCaixa?.AsSpan().ToArray(),
                ImagemComportaOff = ImagemComportaOff?.AsSpan().ToArray(),
                ImagemComportaOn = ImagemComportaOn?.AsSpan().ToArray(),
                ImagemVibradorOff = ImagemVibradorOff?.AsSpan().ToArray(),
                ImagemVibradorOn = ImagemVibradorOn?.AsSpan().ToArray(),
                ImagemPauseSempreVisivel = ImagemPauseSempreVisivel,
                Vibrador = Vibrador,
            };
            // Text fields are copied only when non-empty, so an empty string in the source becomes
            // null in the copy. Descricao is set before Balanca below, which matters because the
            // Balanca setter fills the description only when it is empty.
            if (!string.IsNullOrEmpty(Descricao)) novo.Descricao = Descricao.AsSpan().ToString();
            if (!string.IsNullOrEmpty(Font)) novo.Font = Font.AsSpan().ToString();
            if (!string.IsNullOrEmpty(ForeColor)) novo.ForeColor = ForeColor.AsSpan().ToString();
            // Assigning the cloned scale goes through the Balanca setter, so the copy's IDbalanca,
            // Vibrador, Comporta and Peso end up taken from the cloned scale. A scale of an
            // unlisted type matches no case and leaves the copy without a scale.
            if(Balanca != null)
            {
                switch (Balanca)
                {
                    case BalancaAditivo B: novo.Balanca = B.Clone();break;
                    case BalancaAgregado B: novo.Balanca = B.Clone();break;
                    case BalancaAgua B: novo.Balanca = B.Clone();break;
                    case BalancaCimento B: novo.Balanca = B.Clone();break;
                    case BalancaFibra B: novo.Balanca = B.Clone();break;
                    case BalancaSilica B: novo.Balanca = B.Clone();break;
                }
            }
            // Each silo is cloned and its Balanca back-reference is redirected to the new wrapper,
            // because CaixaSiloExtensao.Clone on its own keeps pointing at the original.
            novo.CaixasSilos = CaixasSilos?.Select((m) =>
            {
                m = m.Clone();
                m.Balanca = novo;
                return m;
            }).ToList();
            return novo;
        }
        public override string ToString()
        {
            // Falls back from the own description to the scale's and then to a fixed placeholder;
            // description "Silo 1" with id 3 gives "Silo 1|balanca3".
            return $"{(Descricao ?? Balanca?.Descricao ?? "NÃO CARREGADO")}|{ControlName}";
        }
    }
    public class BalancaExtensaoComparer() : IEqualityComparer<BalancaExtensao>
    {
        /// <summary>
        /// Two wrappers are equal when their IDbalanca match, whatever their other settings; two
        /// nulls are equal, one null against a value is not.
        /// </summary>
        public bool Equals(BalancaExtensao x, BalancaExtensao y)
        {
            if (x is null && y is null) return true;
            if (x is null || y is null) return false;
            return x.IDbalanca.Equals(y.IDbalanca);
        }

        public int GetHashCode([DisallowNull] BalancaExtensao obj)
        {
            return obj.IDbalanca.GetHashCode();
        }
    }
    public static class BalancasConversoes
    {
        /// <summary>
        /// Folds every load of a cement scale into one row. A load is skipped when either product
        /// or the production is missing, when its effective total is 0, or when its theoretical
        /// value is null or 0. Positive effective totals are summed, while Teorico is the largest
        /// single theoretical value: loads of 100 and 50, each with theoretical 120, give Efetivo
        /// 150 and Teorico 120. IDProduto is the scale's Auto negated, so Auto 4 gives -4. Returns
        /// null when the scale or its load list is null or empty.
        /// </summary>
        private static DGVTeoricoEfetivo Cimentos(this IBalanca balanca, IEnumerable<Produto> produtos)
        {
            if (balanca is null || balanca.Cargas is null || balanca.Cargas.Count is 0) return null;
            DGVTeoricoEfetivo retorno = new()
            {
                DescricaoProduto = "CIMENTO",
                DescricaoProducao = balanca.Producao?.Descricao ?? "NÃO DEFINIDO",
                Efetivo = 0,
                IDbalanca = balanca.Auto,
                IDproducao = balanca.ProducaoID,
                IDProduto = balanca.Auto * -1,
                Ciclo = balanca.CicloAtual ?? 0,
                Teorico = 0,
            };
            int qtd = balanca.Cargas.Count();
            for (int a = 0; a < qtd; a++)
            {
                ICarga carga = balanca.Cargas.ElementAt(a);
                if (carga.ProdutoFazer is null || carga.ProdutoFeito is null) continue;
                if (carga.Producao is null) continue;
                if (carga.EfetivoTotal == 0) continue;
                decimal? teorico = carga.ProdutoFeito.CalculaTeorico(carga.ProdutoFazer);
                decimal teoricoD = teorico ?? 0;
                if (teoricoD == 0) continue;
                if(carga.EfetivoTotal > 0) retorno.Efetivo += carga.EfetivoTotal;
                if (retorno.Teorico < teoricoD) retorno.Teorico = teoricoD;
            }
            return retorno;
        }
        public static IEnumerable<DGVTeoricoEfetivo>? ToDGVTeoricoEfetivo(this IBalanca balanca, IEnumerable<Produto> produtos)
        {
            IEnumerable<DGVTeoricoEfetivo>? Cargas = null;
            // Cement scales yield at most one aggregated row; if that row is null, the method
            // returns null rather than an empty list.
            if (balanca.IDBalanca == BalancaTipo.CIMENTO)
            {
                var cimentos = balanca.Cimentos(produtos);
                if (cimentos is not null) Cargas = new List<DGVTeoricoEfetivo>() { cimentos };
            }
            else Cargas = balanca.Cargas?.Where((m) => m is not null).Select((n) =>
            {
                // Each load is changed in place: its Producao is overwritten with the scale's
                // production, and its Balanca is filled only when empty, so the per-load
                // conversion can read the scale's Auto and cycle.
                n.Producao = balanca.Producao;
                n.Balanca ??= balanca;
                DGVTeoricoEfetivo retorno = n.ToDGVTeoricoEfetivo(produtos);
                if (retorno is null) return null;
                // The per-load conversion reports 0 when it has no scale or production ID, so
                // these fall back to the scale's own values.
                if (retorno.IDbalanca == 0) retorno.IDbalanca = balanca.Auto;
                if (retorno.IDproducao == 0) retorno.IDproducao = balanca.ProducaoID;
                return retorno;
            });
            // The Select is lazy, so the load mutations above happen here when ToList runs. Null
            // rows are dropped, and a scale with no load list returns null.
            return Cargas?.Where((d) => d is not null).ToList();
        }
        public static IEnumerable<BalancaExtensao> Clone(this IEnumerable<BalancaExtensao> balancas)
        {
            // A null sequence returns null; otherwise each wrapper goes through
            // BalancaExtensao.Clone into a new list.
            if(balancas is null) return null;
            List<BalancaExtensao> retorno = new List<BalancaExtensao>();
            foreach(var item in balancas)
                retorno.Add(item.Clone());
            return retorno;
        }
        /// <summary>
        /// Builds a callback that logs the path and the exception message as a cloning error; the
        /// property and object arguments do not appear in the message.
        /// </summary>
        private static Action<Exception, string, object, object> CloneException()
        {
            return (ex, path, property, obj) =>
            {
                Seldabex.Tools.Logger.LogSync("Cloning error: " + path + " " + ex.Message);
            };
        }
    }
}
