/*
 * Extends the mixer's PLC address map with live state read back from the PLC. CLPLeituras turns
 * each configured register number into a "MW" variable and each coil number into an "M" variable.
 * Once readings exist, either overload of Atualize_se looks those same numbers up with Register or
 * Coil and copies the results into the runtime properties. CLPSetups separately collects the six
 * timing and gate settings whose values are not flagged ErroValor. AlgoDiferente adds two user
 * settings to the base comparison, and Clone copies the object through a JSON round trip.
 */
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public class Misturador : CLPMisturador, IMisturador
    {
        /// <summary>
        /// Owned by the AlarmesEmCurso setter. A null or empty assignment clears this list in
        /// place, while a non-empty assignment swaps in the caller's list, so a later empty
        /// assignment clears the list the caller passed in.
        /// </summary>
        private List<Alarme> alarmesEmCurso = new List<Alarme>();
        /// <summary>
        /// Reused by every CLPLeituras call, which clears it first.
        /// </summary>
        private List<CLPLeitura> leitura=new List<CLPLeitura>();

        /// <summary>
        /// Built from the base Auto key, so Auto 3 gives "mix3".
        /// </summary>
        public string ControlName { get { return $"mix{base.Auto}"; } }
        public bool? UsuarioAbreComporta { get; set; }
        public bool? EmUso { get; set; }
        public bool? NivelPulmaoBloqueiaAbreComporta { get; set; }

        [BDIgnorar]
        public int? Repeticoes { get; set; }
        /// <summary>
        /// Filled from RegisterRepeticoes by Atualize_se. Repeticoes, just above, is not written by
        /// any method here.
        /// </summary>
        [BDIgnorar]
        public int? RepeticoesCLP { get; set; }

        [BDIgnorar]
        public int? RepeticaoAtual { get; set; }

        [BDIgnorar]
        public bool? RepeticaoAutomatica { get; set; }
        [BDIgnorar]
        public int? TempoComportaAberta { get; set; }
        [BDIgnorar]
        public bool? Ligado { get; set; }

        [BDIgnorar]
        public bool? ComportaFechada { get; set; }
        [BDIgnorar]
        public bool? ComportaAbertaUI { get; set; }
        [BDIgnorar]
        public bool? Pausa { get; set; }
        [BDIgnorar]
        public int? TempoMisturaInicial { get; set; }
        [BDIgnorar]
        public int? TempoMisturaFinal { get; set; }

        [BDIgnorar]
        public bool? MassaPronta { get;  set; }
        [BDIgnorar]
        public bool? ComandoAbrirComporta { get; set; }

        /// <summary>
        /// Alarmes capturados pela rotina de leitura e enviados para a tabela Alarme
        /// </summary>
        [BDIgnorar]
        public List<Alarme> AlarmesEmCurso 
        { 
            get { return alarmesEmCurso; } 
            // EmErro follows the list. It is false after a null or empty assignment and true after
            // any non-empty one.
            set
            {
                if (value == null || value.Count == 0)
                {
                    alarmesEmCurso.Clear();
                    this.EmErro = false;
                }
                else
                {
                    alarmesEmCurso = value;
                    this.EmErro = true;
                }
            }
        }

        /// <summary>
        /// A rotina de leitura e coleta de alarmes quando achar um alarme após ligar ele coloca esta propriedade como true
        /// </summary>
        [BDIgnorar]
        public bool EmErro { get; private set; }
       /// <summary>
       /// FinalCarga, PulmaoCheio and PulmaoVazio have private setters, so only Atualize_se changes
       /// them. FinalCargaCiente can be set from outside.
       /// </summary>
       [BDIgnorar]
        public bool? FinalCarga { get; private set; }
        [BDIgnorar]
        public bool FinalCargaCiente { get; set; }

        [BDIgnorar]
        public bool? PulmaoCheio { get; private set; }
        [BDIgnorar]
        public bool? PulmaoVazio { get; private set; }

        /// <summary>
        /// Copies each of the six CLPPosicao settings into a new CLPLeitura with a fixed
        /// description and the same Variavel and Valor. A setting is skipped when it is null or its
        /// ErroValor is set.
        /// </summary>
        public virtual IEnumerable<CLPPosicao> CLPSetups()
        {
            List<CLPPosicao> lstPsoicoes = new List<CLPPosicao>();
            if (this.ConfigTempoComportaAberta != null && !this.ConfigTempoComportaAberta.ErroValor)
                lstPsoicoes.Add(new CLPLeitura()
                {
                    Descricao = "Tempo de comporta aberta",
                    Variavel = ConfigTempoComportaAberta.Variavel,
                    Valor = ConfigTempoComportaAberta.Valor
                });
            if (this.ConfigTempoMisturaFinal != null && !this.ConfigTempoMisturaFinal.ErroValor)
                lstPsoicoes.Add(new CLPLeitura()
                {
                    Descricao = "Tempo de mistura final",
                    Variavel = ConfigTempoMisturaFinal.Variavel,
                    Valor = ConfigTempoMisturaFinal.Valor
                });
            if (this.ConfigTempoMisturaInicial != null && !this.ConfigTempoMisturaInicial.ErroValor)
                lstPsoicoes.Add(new CLPLeitura()
                {
                    Descricao = "Tempo de mistura inicial",
                    Variavel = ConfigTempoMisturaInicial.Variavel,
                    Valor = ConfigTempoMisturaInicial.Valor
                });
            if (this.TempoComportaNaoAbriu != null && !this.TempoComportaNaoAbriu.ErroValor)
                lstPsoicoes.Add(new CLPLeitura()
                {
                    Descricao = "Tempo para comporta abrir e dar erro",
                    Variavel = TempoComportaNaoAbriu.Variavel,
                    Valor = TempoComportaNaoAbriu.Valor
                });
            if (this.TempoComportaNaoFechou != null && !this.TempoComportaNaoFechou.ErroValor)
                lstPsoicoes.Add(new CLPLeitura()
                {
                    Descricao = "Tempo para comporta fechar e dar erro",
                    Variavel = TempoComportaNaoFechou.Variavel,
                    Valor = TempoComportaNaoFechou.Valor
                });
            if (this.TipoComporta != null && !this.TipoComporta.ErroValor)
                lstPsoicoes.Add(new CLPLeitura()
                {
                    Descricao = "Tipo de comporta",
                    Variavel = TipoComporta.Variavel,
                    Valor = TipoComporta.Valor
                });
            // Returns null, not an empty list, when no setting qualified, so callers must check
            // for null before enumerating.
            return lstPsoicoes.Count > 0?lstPsoicoes:null;
        }
        /// <summary>
        /// Lists the PLC variables to read for this mixer, with each description prefixed by the
        /// mixer's Descricao and Valor left unset. Registers use "MW" plus the number and coils use
        /// "M" plus the number. For example, RegisterTempoMisturaFinal 120 gives "MW120" and
        /// CoilLigado 15 gives "M15". The nullable addresses are included whenever they have a
        /// value, even 0.
        /// </summary>
        public virtual IEnumerable<CLPLeitura> CLPLeituras()
        {
            leitura.Clear();
            if(RegisterRepeticaoAtual != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Register de Leitura de repetição ou ciclo atual",
                    Variavel = $"MW{RegisterRepeticaoAtual.Value}"
                });
            if(this.RegisterRepeticoes!=null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Register de definição de quantas vezes o processo será repetido",
                    Variavel = $"MW{RegisterRepeticoes.Value}"
                });
            if (this.RegisterTempoComportaAberta != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Register de Leitura de tempo de comporta aberta",
                    Variavel = $"MW{RegisterTempoComportaAberta.Value}"
                });
            if (this.RegisterTempoMisturaFinal != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Register de Leitura de tempo de mistura final",
                    Variavel = $"MW{RegisterTempoMisturaFinal.Value}"
                });
            if (this.RegisterTempoMisturaInicial != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Register de Leitura de tempo de mistura inicial",
                    Variavel = $"MW{RegisterTempoMisturaInicial.Value}"
                });
            // CoilFechada and CoilLigado are plain ints, so 0 stands for "not configured" and only
            // values above 0 are listed.
            if (this.CoilFechada > 0)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Coil de Misturador fechado",
                    Variavel = $"M{this.CoilFechada}"
                });
            if (this.CoilAberturaUI != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Coil de controle do usuário para abertura do Misturador",
                    Variavel = $"M{this.CoilAberturaUI}"
                });
            if (this.CoilLigado > 0)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Coil de indicação de Misturador ligado ou desligado",
                    Variavel = $"M{this.CoilLigado}"
                });
            if (this.CoilAutomatico!=null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Coil de produção automática para mistutrador",
                    Variavel = $"M{this.CoilAutomatico}"
                });
            if (this.CoilPausa != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Coil de pausa do Misturador",
                    Variavel = $"M{this.CoilPausa}"
                });
            if (this.CoilFinalCarga != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Coil de final de carga do Misturador",
                    Variavel = $"M{this.CoilFinalCarga}"
                });
            // Atualize_se reads these two as MassaPronta and ComandoAbrirComporta.
            if (this.CoilMassaPronta != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Coil de massa pronta",
                    Variavel = $"M{this.CoilMassaPronta}"
                });
            if (this.CoilAbrirComporta != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Coil de pedido para abrir a comporta",
                    Variavel = $"M{this.CoilAbrirComporta}"
                });
            if (this.CoilPulmaoCheio != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Coil de pulmão cheio",
                    Variavel = $"M{this.CoilPulmaoCheio}"
                });
            if (this.CoilPulmaoVazio != null)
                leitura.Add(new CLPLeitura()
                {
                    Descricao = $"{this.Descricao}: Coil de pulmão vazio",
                    Variavel = $"M{this.CoilPulmaoVazio}"
                });
            // Returns a copy, so the next call's Clear does not empty a list a caller still holds.
            return leitura.ToList();
        }
        /// <summary>
        /// Reads from the shared static CLPLeitura.Leituras. When that is null or empty, it returns
        /// at once and every runtime property keeps its previous value.
        /// </summary>
        public virtual void Atualize_se()
        {
            if (CLPLeitura.Leituras == null || CLPLeitura.Leituras.Count()==0)
                return;
            RepeticaoAtual = CLPLeitura.Register(this.RegisterRepeticaoAtual);
            RepeticoesCLP = CLPLeitura.Register(this.RegisterRepeticoes);
            RepeticaoAutomatica = CLPLeitura.Coil(this.CoilAutomatico);
            TempoComportaAberta = CLPLeitura.Register(RegisterTempoComportaAberta);
            TempoMisturaFinal = CLPLeitura.Register(RegisterTempoMisturaFinal);
            TempoMisturaInicial = CLPLeitura.Register(RegisterTempoMisturaInicial);
            Ligado = CLPLeitura.Coil(CoilLigado);
            ComportaFechada = CLPLeitura.Coil(CoilFechada);
            ComportaAbertaUI = CLPLeitura.Coil(CoilAberturaUI);
            MassaPronta = CLPLeitura.Coil(CoilMassaPronta);
            ComandoAbrirComporta = CLPLeitura.Coil(CoilAbrirComporta);
            Pausa= CLPLeitura.Coil(CoilPausa);
            FinalCarga = CLPLeitura.Coil(CoilFinalCarga);
            PulmaoCheio= CLPLeitura.Coil(CoilPulmaoCheio);
            PulmaoVazio=CLPLeitura.Coil(CoilPulmaoVazio);
        }
        /// <summary>
        /// Does the same mapping as the parameterless overload, but against the given readings
        /// through the Register and Coil extension methods. A null or empty argument again leaves
        /// all state unchanged.
        /// </summary>
        public virtual void Atualize_se(IEnumerable<CLPLeitura> leituras)
        {
            if (leituras == null || leituras.Count()==0)
                return;
            RepeticaoAtual = leituras.Register(this.RegisterRepeticaoAtual);
            RepeticoesCLP = leituras.Register(this.RegisterRepeticoes);
            RepeticaoAutomatica = leituras.Coil(this.CoilAutomatico);
            TempoComportaAberta = leituras.Register(RegisterTempoComportaAberta);
            TempoMisturaFinal = leituras.Register(RegisterTempoMisturaFinal);
            TempoMisturaInicial = leituras.Register(RegisterTempoMisturaInicial);
            Ligado = leituras.Coil(CoilLigado);
            ComportaFechada = leituras.Coil(CoilFechada);
            ComportaAbertaUI = leituras.Coil(CoilAberturaUI);
            MassaPronta = leituras.Coil(CoilMassaPronta);
            ComandoAbrirComporta = leituras.Coil(CoilAbrirComporta);
            Pausa = leituras.Coil(CoilPausa);
            this.FinalCarga = leituras.Coil(CoilFinalCarga);
            this.PulmaoVazio = leituras.Coil(CoilPulmaoVazio);
            this.PulmaoCheio = leituras.Coil(CoilPulmaoCheio);

        }
        /// <summary>
        /// Reports a difference when either of the two user gate settings differs, otherwise defers
        /// to the base field-by-field check. With nullable bools, null equals null but null differs
        /// from false. EmUso and the runtime state read from the PLC take no part in the
        /// comparison.
        /// </summary>
        public virtual bool AlgoDiferente(IMisturador outra)
        {
            if (!this.UsuarioAbreComporta.Equals(outra.UsuarioAbreComporta))
                return true;
            if (!this.NivelPulmaoBloqueiaAbreComporta.Equals(outra.NivelPulmaoBloqueiaAbreComporta))
                return true;
            return base.AlgoDiferente(outra);
        }

        /// <summary>
        /// Hides the base Clone rather than overriding it. A call through a CLPMisturador or
        /// ICLPMisturador reference runs the base version, while a call through a Misturador
        /// reference returns a Misturador. Both versions pass the runtime type to FromJson, so the
        /// copy holds only what Conversores' JSON round trip carries.
        /// </summary>
        public new Misturador Clone()
        {
            dynamic? jm = Conversores.FromJson(Conversores.ToJsonUtf8(this), base.GetType());
            return jm;
        }
    }
}
