/*
 * Represents a weighing unit that carries both saved configuration and live state read from the
 * CLP. CLPLeituras lists the register and coil addresses to read. Atualize_se later takes values
 * from the static CLPLeitura readings, fills the runtime properties, then hands itself to each
 * carga and refreshes it. CLPSetups gathers the positions to write for the unit and its cargas.
 * AlgoDiferente compares configuration, Clone deep-copies through a JSON round-trip, and
 * ToSaveJson builds a concrete subtype chosen by IDBalanca that carries only configuration,
 * addressing and audit columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Seldabex.Tools;

namespace Selvatro.Entidades;

public partial class BalancaBase : CLPBalanca, IBalanca {

  /// <summary>
  /// Reinterprets Auto as a BalancaTipo. ToSaveJson branches on this value, so an Auto with no
  /// matching case yields a plain BalancaBase there.
  /// </summary>
  public BalancaTipo IDBalanca {
    get {
      return (BalancaTipo)Auto;
    }
  }

  [JsonIgnore]
  public virtual List<ICarga> Cargas { get; set; }
  public virtual int? Capacidade { get; set; }
  public virtual int? CargaMinima { get; set; }
  public virtual int? Margem { get; set; }
  public bool? EmUso { get; set; }
  public virtual bool? Exibir { get; set; }
  public virtual int? CasasDecimais { get; set; }

  /// <summary>
  /// Raw weight as read from the CLP, still scaled by CasasDecimais. Peso reads this field directly
  /// rather than the property.
  /// </summary>
  protected decimal? _pesoBruto;

  [BDIgnorar]
  public virtual decimal? PesoBruto {
    get {
      return _pesoBruto;
    }
    set {
      _pesoBruto = value;
    }
  }

  /// <summary>
  /// A null raw weight reads as 0. Otherwise the raw value is divided by 10^CasasDecimais. Example:
  /// raw 12345 with CasasDecimais 2 gives 12345 / 100 = 123.45. A null CasasDecimais means 10^0 =
  /// 1, so the raw value is returned unscaled.
  /// </summary>
  [BDIgnorar]
  public virtual decimal Peso {
    get {
      if (!_pesoBruto.HasValue) {
        return 0;
      }
      var casasDecimais = Math.Pow(10, CasasDecimais.GetValueOrDefault());
      // Keeps the divisor non-zero if Math.Pow ever returns 0.
      if (casasDecimais == 0) {
        casasDecimais = 1;
      }

      return _pesoBruto.Value / (decimal)casasDecimais;
    }
  }

  public bool Descarregando { get; set; }
  public bool? UsaVibrador { get; set; }
  public bool? UsaInsuflador { get; set; }
  public virtual bool? HabilitaLimiteCargaManual { get; set; }

  [BDIgnorar]
  public bool EmErro { get; set; }
  [BDIgnorar]
  public IEnumerable<Alarme> AlarmesEmCurso { get; set; }
  public IEnumerable<CLPErros> CLPErros { get; set; }
  [BDIgnorar]
  public virtual bool Valvula { get; set; }
  [BDIgnorar]
  public virtual bool AberturaUI { get; set; }
  [BDIgnorar]
  public virtual bool Vibrador { get; set; }
  [BDIgnorar]
  public virtual bool VibradorUI { get; set; }
  [BDIgnorar]
  public virtual bool Insuflador { get; set; }
  [BDIgnorar]
  public virtual bool InsufladorUI { get; set; }
  [BDIgnorar]
  public virtual int? Ciclo { get; set; }
  [BDIgnorar]
  public virtual int? CicloAtual { get; set; }
  [BDIgnorar]
  public virtual bool? Pausa { get; set; }
  [BDIgnorar]
  public virtual bool CapturaManual { get; set; }
  [BDIgnorar]
  public virtual bool CapturaEfetivo { get; set; }
  [BDIgnorar]
  public virtual bool BalancaLivre { get; set; }
  /// <summary>
  /// Only Atualize_se sets this, and it keeps the previous value when the register reading is
  /// missing.
  /// </summary>
  [BDIgnorar]
  public virtual int Etapa { get; private set; }
  [BDIgnorar]
  public int? OrdemCarga { get; private set; }
  [BDIgnorar]
  public Producao Producao { get; set; }
  [BDIgnorar]
  public int ProducaoID { get; set; }
  [BDIgnorar]
  public DateTime? DataTermino { get; set; }
  [BDIgnorar]
  public virtual bool FilaLiberadaInterna { get; set; }
  [BDIgnorar]
  public virtual bool ManuaisCapturados { get; set; }
  [BDIgnorar]
  public virtual bool EfetivosCapturados { get; set; }
  [BDIgnorar]
  public int TentativasResetCaptura { get; set; }
  [BDIgnorar, JsonIgnore]
  public IEnumerable<ProdutoFazer> ItensFazer { get; set; }

  /// <summary>
  /// Compares configuration fields only. Runtime fields such as Peso or Etapa never count. Returns
  /// true at the first difference. Nullable Equals treats null and null as equal, and null and a
  /// value as different. After the local fields it checks the base class, then the Cargas list.
  /// </summary>
  public virtual bool AlgoDiferente(BalancaBase outra) {
    if (!CargaMinima.Equals(outra.CargaMinima)) {
      return true;
    }
    if (!Capacidade.Equals(outra.Capacidade)) {
      return true;
    }
    if (!Margem.Equals(outra.Margem)) {
      return true;
    }
    if (!CasasDecimais.Equals(outra.CasasDecimais)) {
      return true;
    }
    if (!EmUso.Equals(outra.EmUso)) {
      return true;
    }
    if (!Exibir.Equals(outra.Exibir)) {
      return true;
    }
    if (!UsaVibrador.Equals(outra.UsaVibrador)) {
      return true;
    }
    if (!UsaInsuflador.Equals(outra.UsaInsuflador)) {
      return true;
    }
    if (!HabilitaLimiteCargaManual.Equals(outra.HabilitaLimiteCargaManual)) {
      return true;
    }

    if (base.AlgoDiferente(outra)) {
      return true;
    }

    // The list overload decides whether the cargas differ, so it runs only when every other field
    // matched.
    return AlgoDiferente(outra.Cargas);
  }

  /// <summary>
  /// A limit position is included only when it is assigned and its ErroValor flag is false. Each
  /// carga's setups are appended after the unit's own.
  /// </summary>
  public virtual IEnumerable<CLPPosicao> CLPSetups() {
    var retorno = new List<CLPPosicao>();

    if (LimiteDescargaManualAcionamento != null && !LimiteDescargaManualAcionamento.ErroValor) {
      retorno.Add(LimiteDescargaManualAcionamento);
    }

    if (LimiteDescargaManualValor != null && !LimiteDescargaManualValor.ErroValor) {
      retorno.Add(LimiteDescargaManualValor);
    }



    foreach (var c in Cargas) {
      var itens = c.CLPSetups();
      if (itens != null && itens.Count() > 0) {
        retorno.AddRange(itens);
      }
    }

    // Returns null instead of an empty list when nothing was collected, so callers must check for
    // null.
    if (retorno.Count > 0) {
      return retorno;
    }
    else {
      return null;
    }
  }

  /// <summary>
  /// Returns early while no readings exist. All properties then keep their previous values instead
  /// of being reset to defaults.
  /// </summary>
  public virtual void Atualize_se() {
    if (CLPLeitura.Leituras == null || CLPLeitura.Leituras.Count() == 0) {
      return;
    }

    // Runs ahead of the PesoBruto assignment, which reads RegistradorPeso.Valor.
    CLPLeitura.CLPPosicaoValor(LimiteDescargaManualValor);
    CLPLeitura.CLPPosicaoValor(LimiteDescargaManualAcionamento);
    CLPLeitura.CLPPosicaoValor(RegistradorPeso);

    // Prefers the RegistradorPeso value and falls back to the RegisterPeso word. The result stays
    // null if neither has a value.
    PesoBruto = RegistradorPeso?.Valor ?? CLPLeitura.Register(RegisterPeso) ?? null;
    // A missing coil reading becomes false for each of these flags.
    Valvula = CLPLeitura.Coil(CoilValvula).GetValueOrDefault();
    AberturaUI = CLPLeitura.Coil(CoilAberturaUI).GetValueOrDefault();
    Vibrador = CLPLeitura.Coil(CoilVibrador).GetValueOrDefault();
    VibradorUI = CLPLeitura.Coil(CoilVibradorUI).GetValueOrDefault();
    Insuflador = CLPLeitura.Coil(CoilInsuflador).GetValueOrDefault();
    InsufladorUI = CLPLeitura.Coil(CoilInsufladorUI).GetValueOrDefault();
    // Unlike Etapa, Ciclo and CicloAtual become null when their registers have no reading.
    Ciclo = CLPLeitura.Register(RegisterCiclo);
    CicloAtual = CLPLeitura.Register(RegisterCicloAtual);
    Pausa = CLPLeitura.Coil(CoilPausa).GetValueOrDefault();
    // Falls back to the current Etapa, so a missing reading leaves the stage unchanged.
    Etapa = CLPLeitura.Register(RegisterEtapa) ?? Etapa;
    OrdemCarga = CLPLeitura.Register(RegisterOrdemCarga);
    CapturaManual = CLPLeitura.Coil(CoilCapturaManual).GetValueOrDefault();
    CapturaEfetivo = CLPLeitura.Coil(CoilCapturaEfetivo).GetValueOrDefault();
    BalancaLivre = CLPLeitura.Coil(CoilBalancaLivre).GetValueOrDefault();
    var codigo = CLPLeitura.Register(RegisterCodigoProducao) ?? 0;
    var codigoEstouro = CLPLeitura.Register(RegisterCodigoProducaoEstouro) ?? 0;
    // Joins two words: the overflow word shifted left 15 bits, OR'd with the low word. The shift
    // binds tighter than OR. Example: codigo 100 and codigoEstouro 2 give (2 << 15) | 100 = 65536
    // + 100 = 65636. Missing readings count as 0.
    ProducaoID = codigoEstouro << 15 | codigo;

    // Descarregando is derived from Etapa on every refresh and is true only in the discharging
    // stage.
    if (Etapa == (int)EtapasDaBalanca.Descarregando) {
      Descarregando = true;
    }
    else {
      Descarregando = false;
    }

    // Sets the back-reference before each refresh. The cargas are refreshed after all of the
    // unit's fields, so they see this refresh's values.
    foreach (var c in Cargas) {
      c.Balanca = this;
      c.Atualize_se();
    }
  }

  /// <summary>
  /// Serializes the runtime type and deserializes it into a new instance. Cargas carries JsonIgnore
  /// and is left out of the JSON, so it is rebuilt by cloning each carga. dynamic is used because
  /// the concrete type is only known at runtime. ItensFazer is also JsonIgnore and is not carried
  /// over.
  /// </summary>
  public new IBalanca Clone() {
    var retorno = Conversores.FromJson(Conversores.ToJsonUtf8(this), GetType());
    ((dynamic)retorno).Cargas = Cargas.Select(x => x.Clone()).ToList();
    return (IBalanca)retorno;
  }

  /// <summary>
  /// Reused across calls and cleared at the start of each one. CLPLeituras returns a ToList copy,
  /// so a later call cannot change a list already handed out.
  /// </summary>
  List<CLPLeitura> leitura = new List<CLPLeitura>();

  /// <summary>
  /// Register addresses are formatted as "MW" plus the number and coil addresses as "M" plus the
  /// number. An entry is added only when its address is set.
  /// </summary>
  public virtual IEnumerable<CLPLeitura> CLPLeituras() {
    leitura.Clear();

    if (RegisterEtapa != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Register de Etapa",
        Variavel = $"MW{RegisterEtapa.Value}"
      });
    }

    if (RegisterCodigoProducao != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Register de Código da produção em andamento",
        Variavel = $"MW{RegisterCodigoProducao.Value}"
      });
    }

    // A null RegisterCodigoProducaoEstouro compares false with > 0, so null and 0 both skip this
    // entry.
    if (RegisterCodigoProducaoEstouro > 0 && RegisterCodigoProducaoEstouro != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Register de Código da produção (estouro)",
        Variavel = $"MW{RegisterCodigoProducaoEstouro}"
      });
    }

    if (RegisterPeso != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Register de Peso",
        Variavel = $"MW{RegisterPeso.Value}"
      });
    }

    if (RegisterCiclo != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Register de Ciclo",
        Variavel = $"MW{RegisterCiclo.Value}"
      });
    }

    if (RegisterCicloAtual != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Register de Ciclo Atual",
        Variavel = $"MW{RegisterCicloAtual.Value}"
      });
    }

    if (RegisterOrdemCarga != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Register de ETAPA_ORDEM_CARGA...",
        Variavel = $"MW{RegisterOrdemCarga.Value}"
      });
    }

    // The weight in RegistradorPeso spans two consecutive words. Posicao 40 yields MW40 and MW41.
    // Positions flagged ErroCadastro are skipped, here and for both limit positions.
    if (RegistradorPeso != null && !RegistradorPeso.ErroCadastro) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Register de Peso em MF, posição 1",
        Variavel = $"MW{RegistradorPeso.Posicao}"
      });

      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Register de Peso em MF, posição 2",
        Variavel = $"MW{RegistradorPeso.Posicao + 1}"
      });
    }

    if (LimiteDescargaManualAcionamento != null && !LimiteDescargaManualAcionamento.ErroCadastro) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Register de permissão de limite de carga manual",
        Variavel = $"MW{LimiteDescargaManualAcionamento.Posicao}"
      });
    }

    if (LimiteDescargaManualValor != null && !LimiteDescargaManualValor.ErroCadastro) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Register de valor de limite de carga manual",
        Variavel = $"MW{LimiteDescargaManualValor.Posicao}"
      });
    }


    // Coils use the "M" prefix. CoilInterrupcao and CoilReceitaEnviada are read here but not
    // copied in Atualize_se.
    if (CoilPausa != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Coil de Pausa",
        Variavel = $"M{CoilPausa.Value}"
      });
    }

    if (CoilBalancaLivre != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Coil de Balança Livre",
        Variavel = $"M{CoilBalancaLivre.Value}"
      });
    }

    if (CoilInterrupcao != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Coil de Interrupção",
        Variavel = $"M{CoilInterrupcao.Value}"
      });
    }

    if (CoilReceitaEnviada != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Coil de Receita Enviada",
        Variavel = $"M{CoilReceitaEnviada.Value}"
      });
    }

    if (CoilValvula != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Coil de Válvula",
        Variavel = $"M{CoilValvula.Value}"
      });
    }

    if (CoilAberturaUI != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Coil de Abertura pelo usuário",
        Variavel = $"M{CoilAberturaUI.Value}"
      });
    }

    if (CoilVibrador != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Coil de Vibrador",
        Variavel = $"M{CoilVibrador.Value}"
      });
    }

    if (CoilVibradorUI != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Coil de Vibrador acionado pelo usuário",
        Variavel = $"M{CoilVibradorUI.Value}"
      });
    }

    if (CoilInsuflador != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Coil de Insuflador",
        Variavel = $"M{CoilInsuflador.Value}"
      });
    }

    if (CoilInsufladorUI != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Coil de Insuflador acionado pelo usuário",
        Variavel = $"M{CoilInsufladorUI.Value}"
      });
    }

    if (CoilCapturaManual != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Coil de Captura Manual",
        Variavel = $"M{CoilCapturaManual.Value}"
      });
    }

    if (CoilCapturaEfetivo != null) {
      leitura.Add(new CLPLeitura {
        Descricao = Descricao + ": Coil de Captura de Efetivos",
        Variavel = $"M{CoilCapturaEfetivo.Value}"
      });
    }

    // Carga addresses come after the unit's own. A carga returning null adds nothing.
    foreach (var g in Cargas) {
      var itens = g.CLPLeituras();
      if (itens != null) {
        leitura.AddRange(itens.ToList());
      }
    }

    return leitura.ToList();
  }

  /// <summary>
  /// Builds the concrete subtype for IDBalanca, with BalancaBase as the fallback. It then copies
  /// only configuration, CLP addresses and audit columns. Runtime state such as PesoBruto, Etapa or
  /// ProducaoID keeps the new instance's defaults. Members not on IBalanca are set through casts to
  /// IAuto, ICLPBalanca, ICommonColumns and IDescricao.
  /// </summary>
  public IBalanca ToSaveJson() {
    IBalanca retorno = null;

    if (IDBalanca == BalancaTipo.AGUA) {
      retorno = new BalancaAgua();
    }
    else if (IDBalanca == BalancaTipo.AGREGADO_CAIXA1) {
      retorno = new BalancaCaixaAgregado1();
    }
    else if (IDBalanca == BalancaTipo.AGREGADO_CAIXA2) {
      retorno = new BalancaCaixaAgregado2();
    }
    else if (IDBalanca == BalancaTipo.AGREGADO_CAIXA3) {
      retorno = new BalancaCaixaAgregado3();
    }
    else if (IDBalanca == BalancaTipo.AGREGADO_CAIXA4) {
      retorno = new BalancaCaixaAgregado4();
    }
    else if (IDBalanca == BalancaTipo.AGREGADO_CAIXA5) {
      retorno = new BalancaCaixaAgregado5();
    }
    else if (IDBalanca == BalancaTipo.CIMENTO_SILO1) {
      retorno = new BalancaSiloCimento1();
    }
    else if (IDBalanca == BalancaTipo.CIMENTO_SILO2) {
      retorno = new BalancaSiloCimento2();
    }
    else if (IDBalanca == BalancaTipo.AGREGADO) {
      retorno = new BalancaAgregado();
    }
    else if (IDBalanca == BalancaTipo.ADITIVO) {
      retorno = new BalancaAditivo();
    }
    else if (IDBalanca == BalancaTipo.CIMENTO) {
      retorno = new BalancaCimento();
    }
    else if (IDBalanca == BalancaTipo.FIBRA) {
      retorno = new BalancaFibra();
    }
    else if (IDBalanca == BalancaTipo.SILICA) {
      retorno = new BalancaSilica();
    }
    else {
      retorno = new BalancaBase();
    }

    ((IAuto)retorno).Auto = Auto;
    retorno.Capacidade = Capacidade;
    retorno.CargaMinima = CargaMinima;
    retorno.CasasDecimais = CasasDecimais;
    ((ICLPBalanca)retorno).CoilBalancaLivre = CoilBalancaLivre;
    ((ICLPBalanca)retorno).CoilCapturaEfetivo = CoilCapturaEfetivo;
    ((ICLPBalanca)retorno).CoilCapturaManual = CoilCapturaManual;
    ((ICLPBalanca)retorno).CoilInterrupcao = CoilInterrupcao;
    ((ICLPBalanca)retorno).CoilPausa = CoilPausa;
    ((ICLPBalanca)retorno).CoilReceitaEnviada = CoilReceitaEnviada;
    ((ICLPBalanca)retorno).CoilValvula = CoilValvula;
    ((ICLPBalanca)retorno).CoilAberturaUI = CoilAberturaUI;
    ((ICLPBalanca)retorno).CoilVibrador = CoilVibrador;
    ((ICLPBalanca)retorno).CoilVibradorUI = CoilVibradorUI;
    ((ICLPBalanca)retorno).CoilInsuflador = CoilInsuflador;
    ((ICLPBalanca)retorno).CoilInsufladorUI = CoilInsufladorUI;
    ((ICommonColumns)retorno).DataAlteracao = DataAlteracao;
    ((ICommonColumns)retorno).DataInclusao = DataInclusao;
    ((IDescricao)retorno).Descricao = Descricao;
    retorno.EmUso = EmUso;
    retorno.Exibir = Exibir;
    retorno.Margem = Margem;
    ((ICommonColumns)retorno).Origem = Origem;
    retorno.UsaInsuflador = UsaInsuflador;
    retorno.UsaVibrador = UsaVibrador;
    retorno.HabilitaLimiteCargaManual = HabilitaLimiteCargaManual;
    ((ICLPBalanca)retorno).RegisterCiclo = RegisterCiclo;
    ((ICLPBalanca)retorno).RegisterCicloAtual = RegisterCicloAtual;
    ((ICLPBalanca)retorno).RegisterCodigoProducao = RegisterCodigoProducao;
    ((ICLPBalanca)retorno).RegisterCodigoProducaoEstouro = RegisterCodigoProducaoEstouro;
    ((ICLPBalanca)retorno).RegisterEtapa = RegisterEtapa;
    ((ICLPBalanca)retorno).RegisterOrdemCarga = RegisterOrdemCarga;
    ((ICLPBalanca)retorno).RegisterPeso = RegisterPeso;
    ((ICLPBalanca)retorno).RegistradorPeso = RegistradorPeso;
    ((ICLPBalanca)retorno).LimiteDescargaManualAcionamento = LimiteDescargaManualAcionamento;
    ((ICLPBalanca)retorno).LimiteDescargaManualValor = LimiteDescargaManualValor;
    ((ICommonColumns)retorno).UsuarioAlteracao = UsuarioAlteracao;
    ((ICommonColumns)retorno).UsuarioInclusao = UsuarioInclusao;
    // ConvertAll builds a new list from each carga's ToSaveJson, so the saved copy shares no carga
    // instances with this object. It throws if Cargas is null.
    retorno.Cargas = Cargas.ConvertAll(c => c.ToSaveJson());

    return retorno;
  }
}
