using System.ComponentModel;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Conveyor model: addresses come from CLPEsteira, runtime state is filled from controller
    /// reads, and fields marked BDIgnorar stay out of the database.
    /// </summary>
    public class Esteira : CLPEsteira, IEsteira
    {
        /// <summary>
        /// Nome do controle. O padrão é "esteira&lt;CoilLigaDesliga&gt;". Ex: esteira181.
        /// </summary>
        public string ControlName { get => $"esteira{CoilLigaDesliga}"; }
        /// <summary>
        /// Se a esteira está ligada (leitura direta dos bits da esteira)
        /// </summary>
        [BDIgnorar]
        public bool? Ligado { get; set; }

        [BDIgnorar]
        public bool? LigadoUI { get; set; }

        /// <summary>
        /// Para a esteira, mas deixa sinalizado que está ligada
        /// </summary>
        [BDIgnorar]
        public bool? Pausa { get; set; }
        /// <summary>
        /// Pausa por comando da IU
        /// </summary>
        [BDIgnorar]
        public bool? PausaUI { get; set; }

        /// <summary>
        /// Em produção. Se a usina está em Produção e esteira também
        /// </summary>
        [BDIgnorar]
        public bool EmProducao { get; set; }
        public enum Tamanho
        {
            [Description("Três")]
            TRES = 3,
            [Description("Quatro")]
            QUATRO = 4,
            [Description("Cinco")]
            CINCO = 5
        }
        public enum TipoEsteira { [Description("Horizontal")] HORIZONTAL = 1, [Description("Inclinada")] INCLINADA = 2 }
        public int? Capacidade { get; set; }
        public int? CasasDecimais { get; set; }
        public bool? EmUso { get; set; }
        public bool? PauseSempreVisivel { get; set; }
        public byte[] ImagemOn { get; set; }
        public byte[] ImagemOff { get; set; }
        public string BoolDescricao { get; set; }
        /// <summary>
        /// Valor bool generico que vem do controlador atraves de leitura de coil, conforme <see cref="CLPEsteira.CoilLeitura"/>
        /// </summary>
        [BDIgnorar]
        public bool? BoolGenerico { get; set; }
        public string IntDescricao { get; set; }
        /// <summary>
        /// Valor int generico que vem do controlador atraves de leitura de register, conforme <see cref="CLPEsteira.RegisterLeitura"/>
        /// </summary>
        [BDIgnorar]
        public int? IntGenerico { get; set; }
        /// <summary>
        /// Calculado automaticamente caso possível: IntGenerico / 10^CasasDecimais
        /// </summary>
        /// <example>
        /// <code>
        /// Esteira esteira = new Esteira();
        /// esteira.CasasDecimais = 4;
        /// esteira.IntGenerico = 4123;
        /// Console.WriteLine(esteira.ValorCalculado);
        /// /* Console
        /// 0,4123
        /// */
        /// </code>
        /// </example>
        [BDIgnorar]
        public double? ValorCalculado
        {
            // Returns null unless both the register address and its read value exist. With
            // CasasDecimais 2 and IntGenerico 1234, the factor is 100 and the result is 12.34.
            get
            {
                // The register address is tested as well as the value, so a stale IntGenerico left
                // after the address was removed yields null.
                if (RegisterLeitura.HasValue)
                    if (IntGenerico.HasValue)
                    {
                        // 10^CasasDecimais
                        int casas = CasasDecimais.GetValueOrDefault();
                        // A null CasasDecimais counts as 0, giving factor 1 and the raw integer
                        // back unchanged.
                        double fator = Math.Pow(10, casas);
                        // Rounding to the same number of places removes floating-point noise from
                        // the division, so 4123 / 10^4 gives 0.4123 exactly.
                        return Math.Round(IntGenerico.Value / fator, casas);
                    }
                return null;
            }
        }
        [BDIgnorar]
        public int? TempoLigado { get; set; }
        public string ForeColor { get; set; }
        public string Font { get; set; }
        public Tamanho? TamanhoEsteira { get; set; }
        public TipoEsteira? Tipo { get; set; }
        /// <summary>
        /// Algum erro indica que algum equipamento deste controle está com erro
        /// </summary>
        public bool EmErro { get; set; }

        public IEnumerable<Alarme> AlarmesEmCurso { get; set; }
        public IEnumerable<CLPErros> CLPErros { get; set; }

        /// <summary>
        /// Função de comparação se algumas das propriedades da esteira mudaram alguma coisa em comparação com a outra
        /// </summary>
        /// <remarks>Não faz comparação das leituras do CLP</remarks>
        /// <param name="outra"></param>
        /// <returns></returns>
        public virtual bool AlgoDiferente(IEsteira outra)
        {
            // Comparison returns at the first difference. Live controller reads such as Ligado,
            // LigadoUI, IntGenerico and TempoLigado are not compared, so a change in them alone
            // never counts as a difference.
            if (!Equals(PausaUI, outra.PausaUI))
                return true;
            if (!Equals(Capacidade, outra.Capacidade))
                return true;
            if (!Equals(Pausa, outra.Pausa))
                return true;
            if (!Equals(CasasDecimais, outra.CasasDecimais))
                return true;
            if (!Equals(EmUso, outra.EmUso))
                return true;
            if (!Equals(PauseSempreVisivel, outra.PauseSempreVisivel))
                return true;
            // Arrays are compared through Compara.AreEqual rather than Equals, because Equals on
            // arrays compares references only.
            if (!Compara.AreEqual(ImagemOff, outra.ImagemOff))
                return true;
            if (!Compara.AreEqual(ImagemOn, outra.ImagemOn))
                return true;
            if (!Compara.AreEqual(ForeColor, outra.ForeColor))
                return true;
            if (!Compara.AreEqual(Font, outra.Font))
                return true;
            // Base fields are checked last, after every local field matches.
            if (base.AlgoDiferente(outra))
                return true;
            return false;
        }

        /// <summary>
        /// A leitura extrai informações dos retornos dos coils e registers do controlador <see cref="CLPEsteira.CLPLeitura"/>.
        /// Exemplo: os dados de <see cref="LigadoUI"/> são extraídos de <see cref="CLPEsteira.CoilLigaDesligaUI"/>.
        /// </summary>
        public virtual void Atualize_se()
        {
            // When there are no reads, every state field keeps its previous value instead of being
            // set to null.
            if (CLPLeitura.Leituras == null || CLPLeitura.Leituras.Count() == 0)
                return;
            // Each address with no matching read may come back null, so a single missing variable
            // clears only its own field.
            BoolGenerico = CLPLeitura.Coil(CoilLeitura);
            IntGenerico = CLPLeitura.Register(RegisterLeitura);
            Ligado = CLPLeitura.Coil(CoilLigaDesliga);
            LigadoUI = CLPLeitura.Coil(CoilLigaDesligaUI);
            Pausa = CLPLeitura.Coil(CoilPausa);
            PausaUI = CLPLeitura.Coil(CoilPausaUI);
            TempoLigado = CLPLeitura.Register(RegisterTempoLigado);
        }
        /// <summary>
        /// A leitura extrai informações dos retornos dos coils e registers do controlador <see cref="CLPEsteira.CLPLeitura"/>.
        /// Exemplo: os dados de <see cref="LigadoUI"/> são extraídos de <see cref="CLPEsteira.CoilLigaDesligaUI"/>.
        /// </summary>
        /// <param name="leituras">Leituras que vieram do CLP</param>
        public virtual void Atualize_se(IEnumerable<CLPLeitura> leituras)
        {
            // Same extraction as the parameterless overload, but from the readings passed in
            // rather than from CLPLeitura. An empty sequence leaves the state untouched.
            if (leituras == null || !leituras.Any())
                return;
            BoolGenerico = leituras.Coil(CoilLeitura);
            IntGenerico = leituras.Register(RegisterLeitura);
            Ligado = leituras.Coil(CoilLigaDesliga);
            LigadoUI = leituras.Coil(CoilLigaDesligaUI);
            Pausa = leituras.Coil(CoilPausa);
            PausaUI = leituras.Coil(CoilPausaUI);
            TempoLigado = leituras.Register(RegisterTempoLigado);
        }

        /// <summary>
        /// Shared buffer reused by CLPLeituras. The method returns a copy, so earlier results are
        /// unaffected by the next call.
        /// </summary>
        List<CLPLeitura> leitura = new List<CLPLeitura>();

        /// <summary>
        /// Deep copy by JSON round trip using the runtime type, so subclasses clone as themselves.
        /// Members the serializer skips are not carried over.
        /// </summary>
        public new Esteira Clone()
        {
            byte[] str = Conversores.ToJsonUtf8(
            this           // objeto a ser serializado
            );

            dynamic obj = Conversores.FromJson(
                str,  // bytes utf-8
                GetType() // tipo real do objeto
            );
            Esteira depois = obj;
            return depois;
        }

        public virtual IEnumerable<CLPLeitura> CLPLeituras()
        {
            // Cleared on every call so the list never holds duplicates from earlier builds.
            leitura.Clear();
            // Registers are addressed as "MW<n>" and coils as "M<n>". Optional addresses that are
            // null are left out of the list.
            if (RegisterLeitura != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = this.Descricao + ": Register de Leitura de qualquer variável",
                    Variavel = $"MW{RegisterLeitura.Value}"
                });
            if (CoilLeitura != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = this.Descricao + ": Coil de leitura de qualqer",
                    Variavel = $"M{CoilLeitura.Value}"
                });
            if (CoilPausa != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = this.Descricao + ": Coil de Pausa",
                    Variavel = $"M{CoilPausa.Value}"
                });
            if (CoilPausaUI != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = this.Descricao + ": Coil de Pausa de IU",
                    Variavel = $"M{CoilPausaUI.Value}"
                });
            if (CoilLigaDesligaUI != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = this.Descricao + ": Coil de Acionamento de esteira (IU)",
                    Variavel = $"M{CoilLigaDesligaUI.Value}"
                });
            if (RegisterTempoLigado != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = this.Descricao + ": Leitura de Tempo ligado",
                    Variavel = $"MW{RegisterTempoLigado.Value}"
                });
            // The on/off coil is always added, because it is not nullable and is also used in
            // ControlName.
            leitura.Add(new CLPLeitura()
            {
                Descricao = this.Descricao + ": Coil de esteira acionada",
                Variavel = $"M{this.CoilLigaDesliga}"
            });
            return leitura.ToList();

        }
        /// <summary>
        /// The interface clone goes through base.Clone, not the JSON override above.
        /// </summary>
        IEsteira IClone<IEsteira>.Clone()
        {
            return (IEsteira)base.Clone();
        }
    }
}
