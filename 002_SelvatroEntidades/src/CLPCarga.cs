/*
 * Describes a load unit by the controller addresses it uses and turns those addresses into a list
 * of readings. Nullable integers hold coil and register addresses, and two CLPPosicao values hold
 * the manual load-limit positions. AlgoDiferente compares these settings and the description with
 * another instance to detect a change. Clone makes a separate copy of the same concrete type by
 * round-tripping through JSON. CLPLeituras turns each configured address into a labelled
 * CLPLeitura, with an "M" prefix for coils and "MW" for registers, in a fixed order.
 */
using System.ComponentModel.DataAnnotations;
using Seldabex.Tools;
using static Seldabex.Tools.Extensoes;
using static Selvatro.Entidades.CLPPosicaoExtensions;

namespace Selvatro.Entidades;

/// <summary>
/// Abstract, so Clone relies on GetType() to rebuild whichever derived type the instance really is.
/// </summary>
public abstract class CLPCarga : Basico, ICLPCarga
    {
        /// <summary>
        /// Scratch buffer shared by every CLPLeituras call on this instance. That method clears it
        /// first and returns a copy, so a list handed out earlier does not change when the method
        /// runs again.
        /// </summary>
        private List<CLPLeitura> leitura = new List<CLPLeitura>();
        /// <summary>
        /// Coil addresses: null means the coil is not configured, and CLPLeituras then emits no
        /// entry for it. When set, the number is written after "M", so 120 becomes "M120".
        /// </summary>
        public int? CoilPausa { get; set; }
        public int? CoilInterrupcao { get; set; }
        public int? CoilVibrador { get; set; }
        public int? CoilVibradorUI { get; set; }
        public int? CoilAbertura { get; set; }
        public int? CoilAberturaUI { get; set; }
        public int? CoilMotobomba { get; set; }
        public int? CoilHidrometro { get; set; }
        public int? CoilEmCargaProducao { get; set; }
        /// <summary>
        /// Register addresses, handled like the coils but rendered with an "MW" prefix. For
        /// example, 300 becomes "MW300". A null value leaves the register out of CLPLeituras.
        /// </summary>
        public int? RegisterPesoEfetivo { get; set; }
        public int? RegisterPesoManual { get; set; }
        public int? RegisterProduto { get; set; }
        public int? RegisterCarga { get; set; }
        public int? RegisterFino { get; set; }
        public int? RegisterOrdemCarga { get; set; }
        public int? RegisterPesoVooEfetivo { get; set; }
        public int? RegisterPesoVooTeorico { get; set; }
        public int? RegisterUmidadeReajuste { get; set; }
        public int? RegisterUmidadeSensor { get; set; }
        public int? RegisterDivideTraco { get; set; }
        public int? RegisterStatusManual { get; set; }
        public int? RegisterStatusManualEmProducao { get; set; }
        public int? RegisterPesoManualEmProducao { get; set; }
        /// <summary>
        /// The V4 and V8 registers are labelled in CLPLeituras as averages up to, and above, 4 m²,
        /// each with one final value (M) and four auxiliary values (A1 to A4).
        /// </summary>
        public int? RegisterV4A1 { get; set; }
        public int? RegisterV4A2 { get; set; }
        public int? RegisterV4A3 { get; set; }
        public int? RegisterV4A4 { get; set; }
        public int? RegisterV4M { get; set; }
        public int? RegisterV8A1 { get; set; }
        public int? RegisterV8A2 { get; set; }
        public int? RegisterV8A3 { get; set; }
        public int? RegisterV8A4 { get; set; }
        public int? RegisterV8M { get; set; }
        /// <summary>
        /// Unlike the plain addresses, these positions carry their own Posicao and ErroCadastro.
        /// CLPLeituras reads both, and AlgoDiferente compares them through
        /// CLPPosicaoExtensions.Equals.
        /// </summary>
        public CLPPosicao LimiteCargaManualValor { get; set; }
        public CLPPosicao LimiteCargaManualAcionamento { get; set; }

        /// <summary>
        /// Returns true when the description or any coil, register or limit position differs from
        /// outra. Passing a null outra throws NullReferenceException when outra.Descricao is read.
        /// </summary>
        public virtual bool AlgoDiferente(CLPCarga outra)
        {
            // Every check below runs even after a difference is found, so the result is simply the
            // OR of all comparisons, and their order has no effect on it.
            bool c = false;

            // string.Equals is ordinal and case-sensitive; two null descriptions count as equal,
            // but null and "" do not.
            if (!string.Equals(Descricao, outra.Descricao)) { c = true; }

            // Nullable<int>.Equals treats two nulls as equal and null against a value as
            // different. Clearing an address on one side (null versus 5) therefore reports a
            // change.
            if (!(CoilPausa.Equals(outra.CoilPausa))) { c = true; }
            if (!(CoilVibrador.Equals(outra.CoilVibrador))) { c = true; }
            if (!(CoilVibradorUI.Equals(outra.CoilVibradorUI))) { c = true; }
            if (!(CoilInterrupcao.Equals(outra.CoilInterrupcao))) { c = true; }
            if (!(CoilAbertura.Equals(outra.CoilAbertura))) { c = true; }
            if (!(CoilAberturaUI.Equals(outra.CoilAberturaUI))) { c = true; }
            if (!(CoilMotobomba.Equals(outra.CoilMotobomba))) { c = true; }
            if (!(CoilHidrometro.Equals(outra.CoilHidrometro))) { c = true; }
            if (!(CoilEmCargaProducao.Equals(outra.CoilEmCargaProducao))) { c = true; }

            // Register checks cover the same set that CLPLeituras can emit, plus
            // RegisterOrdemCarga regardless of its sign.
            if (!(RegisterPesoEfetivo.Equals(outra.RegisterPesoEfetivo))) { c = true; }
            if (!(RegisterProduto.Equals(outra.RegisterProduto))) { c = true; }
            if (!(RegisterCarga.Equals(outra.RegisterCarga))) { c = true; }
            if (!(RegisterFino.Equals(outra.RegisterFino))) { c = true; }
            if (!(RegisterOrdemCarga.Equals(outra.RegisterOrdemCarga))) { c = true; }
            if (!(RegisterPesoVooEfetivo.Equals(outra.RegisterPesoVooEfetivo))) { c = true; }
            if (!(RegisterPesoVooTeorico.Equals(outra.RegisterPesoVooTeorico))) { c = true; }
            if (!(RegisterUmidadeReajuste.Equals(outra.RegisterUmidadeReajuste))) { c = true; }
            if (!(RegisterUmidadeSensor.Equals(outra.RegisterUmidadeSensor))) { c = true; }
            if (!(RegisterDivideTraco.Equals(outra.RegisterDivideTraco))) { c = true; }
            if (!(RegisterPesoManual.Equals(outra.RegisterPesoManual))) { c = true; }
            if (!(RegisterPesoManualEmProducao.Equals(outra.RegisterPesoManualEmProducao))) { c = true; }
            if (!(RegisterStatusManual.Equals(outra.RegisterStatusManual))) { c = true; }
            if (!(RegisterStatusManualEmProducao.Equals(outra.RegisterStatusManualEmProducao))) { c = true; }
            // A null position here counts as equal only to a null position on outra. When this
            // side is set, the comparison goes to CLPPosicaoExtensions.Equals with true as its
            // third argument, so a null on outra's side is left to that method.
            if (!(LimiteCargaManualValor is null ? outra.LimiteCargaManualValor is null : CLPPosicaoExtensions.Equals(LimiteCargaManualValor, outra.LimiteCargaManualValor, true))) { c = true; }
            if (!(LimiteCargaManualAcionamento is null ? outra.LimiteCargaManualAcionamento is null : CLPPosicaoExtensions.Equals(LimiteCargaManualAcionamento, outra.LimiteCargaManualAcionamento, true))) { c = true; }
            if (!(RegisterV4M.Equals(outra.RegisterV4M))) { c = true; }
            if (!(RegisterV4A1.Equals(outra.RegisterV4A1))) { c = true; }
            if (!(RegisterV4A2.Equals(outra.RegisterV4A2))) { c = true; }
            if (!(RegisterV4A3.Equals(outra.RegisterV4A3))) { c = true; }
            if (!(RegisterV4A4.Equals(outra.RegisterV4A4))) { c = true; }
            if (!(RegisterV8M.Equals(outra.RegisterV8M))) { c = true; }
            if (!(RegisterV8A1.Equals(outra.RegisterV8A1))) { c = true; }
            if (!(RegisterV8A2.Equals(outra.RegisterV8A2))) { c = true; }
            if (!(RegisterV8A3.Equals(outra.RegisterV8A3))) { c = true; }
            if (!(RegisterV8A4.Equals(outra.RegisterV8A4))) { c = true; }



            // Callers get one flag only; nothing records which setting changed.
            return c;
        }

        /// <summary>
        /// Serializes this instance to UTF-8 JSON and reads it back as this.GetType(), giving a new
        /// object of the derived type rather than a reference to this one. Only what the JSON tools
        /// write and read survives the copy.
        /// </summary>
        public virtual ICLPCarga Clone()
        {
            var manual = this.ToJsonUtf8().FromJson(this.GetType());
            return manual;
        }

        /// <summary>
        /// Builds the list of addresses to read for this load. Each configured address adds one
        /// entry, labelled "&lt;Descricao&gt;: &lt;role&gt;", in the order of the checks below.
        /// With no address set, the list is empty.
        /// </summary>
        public IEnumerable<CLPLeitura> CLPLeituras()
        {
            // Without this Clear, entries from the previous call would remain and every address
            // would appear twice on the second call.
            leitura.Clear();

            // Coils come first. A Descricao of "Balança 1" with CoilPausa 120 yields the label
            // "Balança 1: Coil de Pausa" and the variable "M120". A null Descricao becomes an
            // empty string in the concatenation, so the label would start with ": ".
            if (CoilPausa != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Coil de Pausa",
                    Variavel = $"M{CoilPausa}"
                });
            }

            if (CoilInterrupcao != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Coil de Interrupção",
                    Variavel = $"M{CoilInterrupcao}"
                });
            }

            if (CoilVibrador != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Coil de Vibrador ou Insuflador",
                    Variavel = $"M{CoilVibrador}"
                });
            }

            if (CoilVibradorUI != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Coil de Vibrador ou Insuflador para UI",
                    Variavel = $"M{CoilVibradorUI}"
                });
            }

            if (CoilAbertura != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Coil de Abertura",
                    Variavel = $"M{CoilAbertura}"
                });
            }

            if (CoilAberturaUI != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Coil de Abertura de IU",
                    Variavel = $"M{CoilAberturaUI}"
                });
            }

            if (CoilMotobomba != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Coil para Rosca ou Motobomba",
                    Variavel = $"M{CoilMotobomba}"
                });
            }

            // CoilHidrometro takes part in AlgoDiferente but has no check in this method, so it
            // never appears in the list.
            if (CoilEmCargaProducao != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Coil para detectar se está em carga",
                    Variavel = $"M{CoilEmCargaProducao}"
                });
            }

            // Registers follow the coils. From here on, each variable uses the "MW" prefix with
            // the stored number, so RegisterPesoEfetivo 300 becomes "MW300".
            if (RegisterPesoEfetivo != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Peso Efetivo",
                    Variavel = $"MW{RegisterPesoEfetivo}"
                });
            }

            if (RegisterProduto != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Produto",
                    Variavel = $"MW{RegisterProduto}"
                });
            }

            if (RegisterPesoVooEfetivo != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Voo",
                    Variavel = $"MW{RegisterPesoVooEfetivo}"
                });
            }
            if (RegisterPesoManual != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Peso Manual",
                    Variavel = $"MW{RegisterPesoManual}"
                });
            }

            if (RegisterStatusManual != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Status de Peso Manual",
                    Variavel = $"MW{RegisterStatusManual}"
                });
            }

            if (RegisterPesoManualEmProducao != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Peso Manual durante produção",
                    Variavel = $"MW{RegisterPesoManualEmProducao}"
                });
            }

            if (RegisterStatusManualEmProducao != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Status de Peso Manual durante produção",
                    Variavel = $"MW{RegisterStatusManualEmProducao}"
                });
            }

            if (RegisterUmidadeReajuste != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de ajuste de material por causa da umidade durante produção",
                    Variavel = $"MW{RegisterUmidadeReajuste}"
                });
            }

            if (RegisterUmidadeSensor != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de umidade do sensor",
                    Variavel = $"MW{RegisterUmidadeSensor}"
                });
            }

            // RegisterPesoVooTeorico is checked after the humidity registers, not next to
            // RegisterPesoVooEfetivo, so its entry appears further down the list.
            if (RegisterPesoVooTeorico != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Voo",
                    Variavel = $"MW{RegisterPesoVooTeorico}"
                });
            }

            // Unlike the other registers, this one is tested with > 0. A lifted comparison with
            // null is false, so null, 0 and negative values are all skipped. For example, a
            // RegisterOrdemCarga of 0 adds no entry, while 0 in RegisterCarga would add "MW0".
            if (RegisterOrdemCarga > 0)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Ordem de Carga",
                    Variavel = $"MW{RegisterOrdemCarga}"
                });
            }

            if (RegisterCarga != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Carga",
                    Variavel = $"MW{RegisterCarga}"
                });
            }

            if (RegisterFino != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Carga Fino",
                    Variavel = $"MW{RegisterFino}"
                });
            }

            if (RegisterDivideTraco != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de divisão do traço",
                    Variavel = $"MW{RegisterDivideTraco}"
                });
            }

            // The ten V4 and V8 average registers are listed last among the plain registers: the
            // final average before its four auxiliaries, V4 before V8.
            if (RegisterV4M != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Média final até 4m²",
                    Variavel = $"MW{RegisterV4M}"
                });
            }

            if (RegisterV4A1 != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Média Aux1 até 4m²",
                    Variavel = $"MW{RegisterV4A1}"
                });
            }

            if (RegisterV4A2 != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Média Aux2 até 4m²",
                    Variavel = $"MW{RegisterV4A2}"
                });
            }

            if (RegisterV4A3 != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Média Aux3 até 4m²",
                    Variavel = $"MW{RegisterV4A3}"
                });
            }

            if (RegisterV4A4 != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Média Aux4 até 4m²",
                    Variavel = $"MW{RegisterV4A4}"
                });
            }

            if (RegisterV8M != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Média final acima de 4m²",
                    Variavel = $"MW{RegisterV8M}"
                });
            }

            if (RegisterV8A1 != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Média Aux1 acima de 4m²",
                    Variavel = $"MW{RegisterV8A1}"
                });
            }

            if (RegisterV8A2 != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Média Aux2 acima de 4m²",
                    Variavel = $"MW{RegisterV8A2}"
                });
            }

            if (RegisterV8A3 != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Média Aux3 acima de 4m²",
                    Variavel = $"MW{RegisterV8A3}"
                });
            }

            if (RegisterV8A4 != null)
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de Média Aux4 acima de 4m²",
                    Variavel = $"MW{RegisterV8A4}"
                });
            }
            // A position is listed only when it exists and ErroCadastro is false. A registration
            // error suppresses the entry even though a Posicao value may be present. The variable
            // is built from Posicao with the same "MW" prefix as the other registers.
            if ((LimiteCargaManualAcionamento != null) && (!LimiteCargaManualAcionamento.ErroCadastro))
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de permissão de limite de carga manual",
                    Variavel = $"MW{LimiteCargaManualAcionamento.Posicao}"
                });
            }

            // The limit value comes after the limit permission, so the permission entry always
            // precedes the value entry in the list.
            if ((LimiteCargaManualValor != null) && (!LimiteCargaManualValor.ErroCadastro))
            {
                leitura.Add(new CLPLeitura
                {
                    Descricao = Descricao + ": Register de valor do limite de carga manual",
                    Variavel = $"MW{LimiteCargaManualValor.Posicao}"
                });
            }

            // ToList copies the buffer, so the caller owns the returned list. The Clear at the
            // start of the next call therefore cannot empty a list that was already returned.
            return leitura.ToList();

        }
    }
