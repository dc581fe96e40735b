/*
 * Represents one material load: configuration fields, plus runtime state parsed from controller
 * readings through CLPLeitura at the register and coil addresses it inherits from CLPCarga.
 * Atualize_se turns the latest readings into weights, humidity, averages and valve or vibrator
 * flags, and times the in-production coil with a stopwatch. It ends by pushing these values into a
 * ProdutoFeito record built lazily from ProdutoFazer. VerificaAlarmes reconciles the active
 * CLPErros with AlarmesEmCurso. ToSaveJson copies only configuration, address and audit fields
 * into a fresh object of the same concrete type, and equality depends on Auto alone.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades;

public class CargaBase : CLPCarga, ICarga
{
    /// <summary>
    /// Accumulates the time the in-production coil stays on. Atualize_se starts and stops it,
    /// ResetTimer clears it, and the Stopwatch property can replace it.
    /// </summary>
    private Stopwatch _stopwatch = new();

    public bool? Hidrometro { get; set; } = false;

    /// <summary>
    /// Starts as an empty instance so Atualize_se can assign Ordem without first creating one.
    /// </summary>
    [BDIgnorar]
    public OrdemCargaDetalhes OrdemCarga { get; set; } = new();

    public bool? EmUso { get; set; }

    public bool? Exibir { get; set; }

    public int Fino { get; set; }

    public decimal? Capacidade { get; set; }

    public int? CasasDecimaisReajuste { get; set; }

    /// <summary>
    /// Backing value for DivideTraco; only 1 or 10 are meaningful.
    /// </summary>
    private int divideTraco = 1;

    /// <summary>
    /// The setter silently ignores anything other than 1 or 10 and keeps the previous value. For
    /// example, assigning 5 leaves 10 in place if 10 was stored. The getter also forces any other
    /// stored value back to 1.
    /// </summary>
    public int DivideTraco
    {
        get
        {
            if (divideTraco != 1 && divideTraco != 10)
            {
                divideTraco = 1;
            }
            return divideTraco;
        }
        set
        {
            if (value == 1 || value == 10)
            {
                divideTraco = value;
            }
        }
    }

    public bool? ControlaEstoque { get; set; }

    [BDIgnorar]
    public decimal? EstoqueAtual { get; set; }

    public int? CimentoDirecao { get; set; }

    public GrupoMateriais? GrupoMateriais { get; set; }

    /// <summary>
    /// Backs ToString. Returns Descricao alone when no Produto is set. Otherwise it appends the
    /// current product's description after " - Material atual: ".
    /// </summary>
    private string DescricaoComProdutoSeHouver()
    {
        if (Produto == null)
        {
            return Descricao;
        }

        return $"{Descricao} - Material atual: {Produto.Descricao}";
    }

    public bool? HabilitaLimiteCargaManual { get; set; }

    // AUTOMATICO INICIO
    [BDIgnorar]
    public bool Carregando { get; set; }

    [BDIgnorar]
    public int? PesoVooTeorico { get; set; }

    [BDIgnorar]
    public int? PesoVooEfetivo { get; set; }

    [BDIgnorar]
    public int? IDProdutoNoCLP { get; set; }

    [BDIgnorar]
    public decimal? PesoNoAutomatico { get; set; }

    [BDIgnorar]
    public bool EmCargaProducao { get; set; }

    /// <summary>
    /// Last in-production coil state seen by Atualize_se, used to detect on/off edges. Writing it
    /// through EmCargaControleInterno changes whether the next parse sees an edge.
    /// </summary>
    private bool emCarga;

    [BDIgnorar]
    public bool EmCargaControleInterno
    {
        get => emCarga;
        set => emCarga = value;
    }

    [BDIgnorar]
    public double? EmCargaTempo { get; set; }

    [BDIgnorar]
    public bool EmCargaProducaoChanged { get; set; }

    [BDIgnorar]
    public decimal? ManualPeso { get; set; }

    [BDIgnorar]
    public bool ManualCaptura { get; set; }

    [BDIgnorar]
    public bool ManualSalvo { get; set; }

    [BDIgnorar]
    public decimal? ManualEmProducaoPeso { get; set; }

    [BDIgnorar]
    public bool ManualEmProducaoCaptura { get; set; }

    [BDIgnorar]
    public bool ManualEmProducaoSalvo { get; set; }

    [BDIgnorar]
    public bool Valvula { get; set; }

    [BDIgnorar]
    public bool AberturaUI { get; set; }

    [BDIgnorar]
    public bool Pausa { get; set; }

    [BDIgnorar]
    public bool VibradorInsuflador { get; set; }

    [BDIgnorar]
    public bool VibradorInsufladorUI { get; set; }

    [BDIgnorar]
    public decimal? UmidadeReajuste { get; set; }

    [BDIgnorar]
    public decimal? UmidadeSensorValor { get; set; }

    [BDIgnorar]
    [JsonIgnore]
    public List<ProdutoFeitoCiclo> ProdutoFeitoCiclos { get; set; } = new();

    /// <summary>
    /// Null parts count as zero. For example, 120.5 automatic plus a null manual weight gives
    /// 120.5.
    /// </summary>
    [BDIgnorar]
    public decimal EfetivoTotal => PesoNoAutomatico.GetValueOrDefault() + ManualEmProducaoPeso.GetValueOrDefault();

    [BDIgnorar]
    public bool EfetivoSalvo { get; set; }

    [BDIgnorar]
    public Produto Produto { get; set; }

    private ProdutoFazer produtoFazer;

    [BDIgnorar]
    public ProdutoFazer ProdutoFazer
    {
        get => produtoFazer;
        // Assigning a new ProdutoFazer discards the current ProdutoFeito, so the next refresh
        // rebuilds it from the new order rather than keeping stale quantities.
        set
        {
            produtoFeito = null;
            produtoFazer = value;
        }
    }

    private ProdutoFeito produtoFeito;

    [BDIgnorar]
    public ProdutoFeito ProdutoFeito
    {
        // Every read refreshes the record from the latest parsed values, creating it from
        // ProdutoFazer if needed. It returns null when both are null.
        get
        {
            ProdutoFeitoAtualiza();
            return produtoFeito;
        }
        set => produtoFeito = value;
    }

    [BDIgnorar]
    [JsonIgnore]
    public Producao Producao { get; set; }

    [BDIgnorar]
    [JsonIgnore]
    public IBalanca Balanca { get; set; }

    [BDIgnorar]
    public int? MediaV4Final { get; set; }

    [BDIgnorar]
    public int? MediaV4A1 { get; set; }

    [BDIgnorar]
    public int? MediaV4A2 { get; set; }

    [BDIgnorar]
    public int? MediaV4A3 { get; set; }

    [BDIgnorar]
    public int? MediaV4A4 { get; set; }

    [BDIgnorar]
    public int? MediaV8Final { get; set; }

    [BDIgnorar]
    public int? MediaV8A1 { get; set; }

    [BDIgnorar]
    public int? MediaV8A2 { get; set; }

    [BDIgnorar]
    public int? MediaV8A3 { get; set; }

    [BDIgnorar]
    public int? MediaV8A4 { get; set; }

    // AUTOMATICO FIM

    public IEnumerable<CLPErros> CLPErros { get; set; }

    /// <summary>
    /// Open alarms, at most one per error code, maintained only by VerificaAlarmes.
    /// </summary>
    [BDIgnorar]
    public List<Alarme> AlarmesEmCurso { get; set; } = new();

    [BDIgnorar]
    [JsonIgnore]
    public Stopwatch Stopwatch { get => _stopwatch; set => _stopwatch = value; }

    [BDIgnorar]
    public bool EmErro { get; set; }

    /// <summary>
    /// Works in two passes. First it opens an alarm for each active error code not yet tracked.
    /// Then it closes every tracked alarm whose code is no longer active, and finally it sets
    /// EmErro.
    /// </summary>
    public void VerificaAlarmes(PedidoControleMaster pedidoAtual)
    {
        //Acha eros ativos
        var erosOcorrendo = CLPErros?.Where(m => m.EmErro);

        if (erosOcorrendo != null && erosOcorrendo.Any())
        {
            foreach (var erro in erosOcorrendo)
            {
                // Skips codes that already have an open alarm, so an error that stays active
                // across calls is not duplicated.
                if (AlarmesEmCurso.Any(m => m.CodigoErro == erro.Auto))
                {
                    continue;
                }

                var alarme = Alarme.Create(erro, pedidoAtual);

                AlarmesEmCurso.Add(alarme);
            }
        }

        //erro resolvidos
        if (AlarmesEmCurso.Count > 0)
        {
            //se o erro nao esta na lista resolvido
            for (var i = AlarmesEmCurso.Count - 1; i > -1; i--)
            {
                // When CLPErros is null, erosOcorrendo is null and the lookup yields null, so
                // every open alarm is treated as resolved. The loop runs backwards so RemoveAt
                // does not shift unvisited entries.
                var erro = erosOcorrendo?.FirstOrDefault(m => m.Auto == AlarmesEmCurso[i].CodigoErro);
                if (erro == null)
                {
                    // The resolution time is stamped on the alarm object before it leaves the
                    // list.
                    AlarmesEmCurso[i].Resolvido = DataPadrao.Maquina;

                    AlarmesEmCurso.RemoveAt(i);
                }
            }
        }

        // True exactly when at least one alarm is still open after both passes.
        EmErro = AlarmesEmCurso.Count > 0;
    }

    /// <summary>
    /// ICarga's comparison: a load of another kind throws ArgumentException.
    /// </summary>
    public virtual bool AlgoDiferente(ICarga outra) => outra is CargaBase carga ? AlgoDiferente(carga) : throw new ArgumentException("Objeto estranho para comparar: " + outra.Descricao);

    /// <summary>
    /// Compares only configuration fields, returning true at the first difference and otherwise
    /// deferring to the base comparison of controller settings. Runtime readings are never
    /// compared. object.Equals treats two null nullables as equal, and DivideTraco is compared
    /// through its normalizing getter.
    /// </summary>
    public virtual bool AlgoDiferente(CargaBase outra)
    {
        if (!Equals(Fino, outra.Fino))
        {
            return true;
        }

        if (!Equals(Capacidade, outra.Capacidade))
        {
            return true;
        }

        if (!Equals(CasasDecimaisReajuste, outra.CasasDecimaisReajuste))
        {
            return true;
        }

        if (!Equals(EmUso, outra.EmUso))
        {
            return true;
        }

        if (!Equals(Exibir, outra.Exibir))
        {
            return true;
        }

        if (!Equals(DivideTraco, outra.DivideTraco))
        {
            return true;
        }

        if (!Equals(Hidrometro, outra.Hidrometro))
        {
            return true;
        }

        if (!Equals(ControlaEstoque, outra.ControlaEstoque))
        {
            return true;
        }

        if (!Equals(GrupoMateriais, outra.GrupoMateriais))
        {
            return true;
        }

        if (!Equals(CimentoDirecao, outra.CimentoDirecao))
        {
            return true;
        }

        if (!Equals(HabilitaLimiteCargaManual, outra.HabilitaLimiteCargaManual))
        {
            return true;
        }

        return base.AlgoDiferente(outra);
    }

    /// <summary>
    /// Stops the timer and saves the final elapsed seconds in EmCargaTempo before Reset, so the
    /// last duration survives. After this call the stopwatch reads zero.
    /// </summary>
    public void ResetTimer()
    {
        if (_stopwatch.IsRunning)
        {
            _stopwatch.Stop();
        }

        EmCargaTempo = _stopwatch.Elapsed.TotalSeconds;
        _stopwatch.Reset();
    }

    public override string ToString()
    {
        return DescricaoComProdutoSeHouver();
    }

    /// <summary>
    /// Builds the positions to write to the controller. DivideTraco goes to the "MW" address formed
    /// from RegisterDivideTraco. The two manual-limit positions are included only when present and
    /// not flagged ErroValor. Returns an empty array when none qualify.
    /// </summary>
    public IEnumerable<CLPPosicao> CLPSetups()
    {
        var todos = new List<CLPPosicao>();
        //Set divide traco
        if (RegisterDivideTraco != null)
        {
            todos.Add(new()
            {
                Variavel = $"MW{RegisterDivideTraco}",
                Valor = DivideTraco
            });
        }

        if (LimiteCargaManualAcionamento != null && !LimiteCargaManualAcionamento.ErroValor)
        {
            todos.Add(LimiteCargaManualAcionamento);
        }

        if (LimiteCargaManualValor != null && !LimiteCargaManualValor.ErroValor)
        {
            todos.Add(LimiteCargaManualValor);
        }

        return todos.ToArray();
    }

    public void Atualize_se()
    {
        var por_100 = 100;
        //Parser
        if (CLPLeitura.Leituras == null || !CLPLeitura.Leituras.Any())
        {
            // With no readings, nothing is updated: weights, flags, Carregando and the timer all
            // keep their previous values.
            return;
        }

        CLPLeitura.CLPPosicaoValor(LimiteCargaManualValor);
        CLPLeitura.CLPPosicaoValor(LimiteCargaManualAcionamento);

        decimal dividePeso = 1;
        // The divisor is 10 raised to the scale's decimal places. For example, 2 places give 100,
        // so a raw 12345 becomes 123.45. A null or zero setting keeps the divisor at 1.
        if (Balanca != null && Balanca.CasasDecimais != null && Balanca.CasasDecimais != 0)
        {
            dividePeso = (decimal)Math.Pow(10, (double)Balanca.CasasDecimais);
            // Guards the later divisions in case the power converts to a decimal zero.
            if (dividePeso == decimal.Zero)
            {
                dividePeso = 1;
            }
        }

        //v2 CargaOrdem inicio
        OrdemCarga ??= new();
        // A missing reading stores -1 as the order.
        OrdemCarga.Ordem = CLPLeitura.Register(RegisterOrdemCarga) ?? -1;

        //Carregando em produção da ethernet, mas isso não é confiável.
        if (Balanca is { Etapa: <= 1 } && Balanca.OrdemCarga != null && OrdemCarga != null &&
            OrdemCarga.Ordem == (int)Balanca.OrdemCarga)
        {
            Carregando = true;
        }
        else
        {
            Carregando = false;
        }

        // A missing reading counts as 0, so PesoNoAutomatico is never null after a parse.
        PesoNoAutomatico = (decimal)CLPLeitura.Register(RegisterPesoEfetivo).GetValueOrDefault() / dividePeso;

        UmidadeReajuste = (decimal?)CLPLeitura.Register(RegisterUmidadeReajuste);
        UmidadeSensorValor = (decimal?)CLPLeitura.Register(RegisterUmidadeSensor);
        // Scales the sensor reading down by 100. For example, raw 1250 becomes 12.5.
        if (UmidadeSensorValor is { } && UmidadeSensorValor != decimal.Zero)
        {
            UmidadeSensorValor = UmidadeSensorValor / por_100;
        }

        PesoVooEfetivo = CLPLeitura.Register(RegisterPesoVooEfetivo);
        IDProdutoNoCLP = CLPLeitura.Register(RegisterProduto);
        // A missing register gives 1. Values other than 1 or 10 are ignored by the setter.
        DivideTraco = CLPLeitura.Register(RegisterDivideTraco) ?? 1;
        //v2 CargaOrdem fim

        //media
        MediaV4A1 = CLPLeitura.Register(RegisterV4A1);
        MediaV4A2 = CLPLeitura.Register(RegisterV4A2);
        MediaV4A3 = CLPLeitura.Register(RegisterV4A3);
        MediaV4A4 = CLPLeitura.Register(RegisterV4A4);
        MediaV4Final = CLPLeitura.Register(RegisterV4M);

        MediaV8A1 = CLPLeitura.Register(RegisterV8A1);
        MediaV8A2 = CLPLeitura.Register(RegisterV8A2);
        MediaV8A3 = CLPLeitura.Register(RegisterV8A3);
        MediaV8A4 = CLPLeitura.Register(RegisterV8A4);
        MediaV8Final = CLPLeitura.Register(RegisterV8M);

        //v3 manual parser
        ManualPeso = (decimal)CLPLeitura.Register(RegisterPesoManual).GetValueOrDefault() / dividePeso;
        // True only when the status register reads exactly 2. A null or any other value gives
        // false.
        ManualCaptura = 2.Equals(CLPLeitura.Register(RegisterStatusManual));
        ManualEmProducaoPeso = (decimal)CLPLeitura.Register(RegisterPesoManualEmProducao).GetValueOrDefault() / dividePeso;
        ManualEmProducaoCaptura = 2.Equals(CLPLeitura.Register(RegisterStatusManualEmProducao));

        // Missing coil readings become false.
        Valvula = CLPLeitura.Coil(CoilAbertura) ?? default;
        AberturaUI = CLPLeitura.Coil(CoilAberturaUI) ?? default;
        VibradorInsuflador = CLPLeitura.Coil(CoilVibrador) ?? default;
        VibradorInsufladorUI = CLPLeitura.Coil(CoilVibradorUI) ?? default;
        Pausa = CLPLeitura.Coil(CoilPausa) ?? default;

        EmCargaProducao = CLPLeitura.Coil(CoilEmCargaProducao) ?? default;
        // On an edge, the timer starts or stops and EmCargaProducaoChanged is raised. Nothing here
        // clears that flag. The stopwatch is not reset on start, so time accumulates across
        // on-periods until ResetTimer.
        if (EmCargaProducao != emCarga)
        {
            if (EmCargaProducao)
            {
                _stopwatch.Start();
            }
            else
            {
                _stopwatch.Stop();
            }

            emCarga = EmCargaProducao;

            EmCargaProducaoChanged = true;
        }
        else if (!EmCargaProducao && _stopwatch.IsRunning)
        {
            _stopwatch.Stop();
        }

        // Refreshed on every parse, in seconds, so it tracks a load still in progress.
        EmCargaTempo = _stopwatch.Elapsed.TotalSeconds;

        //v3 fim
        ProdutoFeitoAtualiza();
    }

    /// <summary>
    /// Drops every product link. ProdutoFeito then stays null until a new ProdutoFazer is assigned.
    /// </summary>
    public void Clear()
    {
        Producao = null;
        Produto = null;
        ProdutoFazer = null;
        produtoFeito = null;
    }

    /// <summary>
    /// Creates the record lazily from ProdutoFazer and returns early when there is nothing to build
    /// from. Only non-null values are copied, so earlier quantities survive a null reading.
    /// TempoCarga is copied even when null.
    /// </summary>
    private void ProdutoFeitoAtualiza()
    {
        if (produtoFeito == null)
        {
            if (ProdutoFazer == null)
            {
                return;
            }

            produtoFeito = Entidades.ProdutoFeito.Converte(ProdutoFazer);
        }

        if (PesoNoAutomatico != null)
        {
            produtoFeito.QuantidadeAutomatico = PesoNoAutomatico.Value;
        }

        if (ManualEmProducaoPeso != null)
        {
            produtoFeito.QuantidadeManual = ManualEmProducaoPeso.Value;
        }

        if (UmidadeReajuste != null)
        {
            produtoFeito.ReajusteUmidade = UmidadeReajuste.Value;
        }

        if (UmidadeSensorValor != null)
        {
            produtoFeito.UmidadeSensor = UmidadeSensorValor.Value;
        }

        produtoFeito.TempoCarga = EmCargaTempo;
    }

    private void AtualizaAlarmes()
    {
        if (CLPErros is not { } erosList || !erosList.Any())
        {
            return;
        }

        erosList.Atualizem_se();
    }

    /// <summary>
    /// Round-trips through UTF-8 JSON as the runtime type, so a subclass comes back as that
    /// subclass. The new modifier hides any inherited Clone.
    /// </summary>
    public new ICarga Clone()
    {
        var json = Conversores.ToJsonUtf8(this).FromJson(GetType());
        return json;
    }

    /// <summary>
    /// Picks the concrete subtype first so the saved object keeps its kind. It then copies
    /// configuration, controller addresses and audit fields. Runtime readings, alarms and product
    /// links stay at their defaults.
    /// </summary>
    public ICarga ToSaveJson()
    {
        ICarga data;
        switch (this)
        {
            case AditivoCarga:
                data = new AditivoCarga();
                break;
            case AguaCarga:
                data = new AguaCarga();

                break;
            case AgregadoCarga:
                data = new AgregadoCarga();
                break;
            case CimentoCarga:
                data = new CimentoCarga();
                break;
            case FibraCarga:
                data = new FibraCarga();
                break;
            case SilicaCarga:
                data = new SilicaCarga();
                break;
            default:
                data = new CargaBase();
                break;
        }

        data.Auto = Auto;
        data.Capacidade = Capacidade;
        data.CasasDecimaisReajuste = CasasDecimaisReajuste;
        data.CimentoDirecao = CimentoDirecao;
        data.ControlaEstoque = ControlaEstoque;
        data.Descricao = Descricao;
        data.EmUso = EmUso;
        data.Exibir = Exibir;
        data.Fino = Fino;
        data.Hidrometro = Hidrometro;
        data.GrupoMateriais = GrupoMateriais;
        data.HabilitaLimiteCargaManual = HabilitaLimiteCargaManual;

        data.CoilAbertura = CoilAbertura;
        data.CoilAberturaUI = CoilAberturaUI;
        data.CoilEmCargaProducao = CoilEmCargaProducao;
        data.CoilHidrometro = CoilHidrometro;
        data.CoilInterrupcao = CoilInterrupcao;
        data.CoilMotobomba = CoilMotobomba;
        data.CoilPausa = CoilPausa;
        data.CoilVibrador = CoilVibrador;
        data.CoilVibradorUI = CoilVibradorUI;
        data.RegisterCarga = RegisterCarga;
        data.RegisterFino = RegisterFino;
        data.RegisterOrdemCarga = RegisterOrdemCarga;
        data.RegisterPesoEfetivo = RegisterPesoEfetivo;
        data.RegisterPesoManual = RegisterPesoManual;
        data.RegisterPesoManualEmProducao = RegisterPesoManualEmProducao;
        data.RegisterPesoVooTeorico = RegisterPesoVooTeorico;
        data.RegisterPesoVooEfetivo = RegisterPesoVooEfetivo;
        data.RegisterProduto = RegisterProduto;
        data.RegisterUmidadeReajuste = RegisterUmidadeReajuste;
        data.RegisterUmidadeSensor = RegisterUmidadeSensor;
        data.RegisterDivideTraco = RegisterDivideTraco;
        data.RegisterStatusManual = RegisterStatusManual;
        data.RegisterStatusManualEmProducao = RegisterStatusManualEmProducao;
        data.RegisterV4M = RegisterV4M;
        data.RegisterV4A1 = RegisterV4A1;
        data.RegisterV4A2 = RegisterV4A2;
        data.RegisterV4A3 = RegisterV4A3;
        data.RegisterV4A4 = RegisterV4A4;
        data.RegisterV8M = RegisterV8M;
        data.RegisterV8A1 = RegisterV8A1;
        data.RegisterV8A2 = RegisterV8A2;
        data.RegisterV8A3 = RegisterV8A3;
        data.RegisterV8A4 = RegisterV8A4;
        data.LimiteCargaManualValor = LimiteCargaManualValor;
        data.LimiteCargaManualAcionamento = LimiteCargaManualAcionamento;
        data.DataAlteracao = DataAlteracao;
        data.DataInclusao = DataInclusao;
        data.UsuarioAlteracao = UsuarioAlteracao;
        data.UsuarioInclusao = UsuarioInclusao;
        data.Origem = Origem;
        return data;
    }

    /// <summary>
    /// Identity is Auto alone: two loads with the same Auto are equal even when their settings
    /// differ, which is why AlgoDiferente exists for field comparison.
    /// </summary>
    public bool Equals(CargaBase other)
    {
        if (other == null)
        {
            return false;
        }

        return Auto == other.Auto;
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as CargaBase);
    }

    /// <summary>
    /// Hashes Auto alone, consistent with Equals.
    /// </summary>
    public override int GetHashCode()
    {
        return Auto.GetHashCode();
    }

    ~CargaBase()
    {
    }
}
