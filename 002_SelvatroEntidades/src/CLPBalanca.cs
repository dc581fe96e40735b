/*
 * Holds a scale's PLC coil and register numbers and three CLPPosicao positions, compares two such
 * sets and copies one. AlgoDiferente checks the fields in the order they are declared and stops at
 * the first difference. Clone serialises the instance and asks Conversores to read it back as its
 * runtime type.
 */
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    /// <summary>
    /// PLC coil and register addresses of a scale. An address left null means the signal is not
    /// configured for this scale.
    /// </summary>
    public class CLPBalanca : Basico, ICLPBalanca
    {
        public int? CoilBalancaLivre { get; set; }
        public int? CoilCapturaManual { get; set; }
        public int? CoilInterrupcao { get; set; }
        public int? CoilPausa { get; set; }
        public int? CoilReceitaEnviada { get; set; }
        public int? CoilValvula { get; set; }
        public int? CoilAberturaUI { get; set; }
        public int? CoilVibrador { get; set; }
        public int? CoilVibradorUI { get; set; }
        public int? CoilInsuflador { get; set; }
        public int? CoilInsufladorUI { get; set; }
        public int? CoilCapturaEfetivo { get; set; }
        public int? RegisterCiclo { get; set; }
        public int? RegisterCicloAtual { get; set; }
        public int? RegisterOrdemCarga { get; set; }
        public int? RegisterCodigoProducao { get; set; }
        public int? RegisterCodigoProducaoEstouro { get; set; }
        public int? RegisterEtapa { get; set; }
        public int? RegisterPeso { get; set; }
        /// <summary>
        /// Unlike the int? fields above, these three are objects, so below they go through
        /// CLPPosicao.Equals with a null check rather than Nullable equality.
        /// </summary>
        public CLPPosicao RegistradorPeso { get; set; }
        public CLPPosicao LimiteDescargaManualValor { get; set; }
        public CLPPosicao LimiteDescargaManualAcionamento { get; set; }

        /// <summary>
        /// True when the description or any address differs from outra; the positions are compared
        /// by address and value. outra must not be null.
        /// </summary>
        public virtual bool AlgoDiferente(CLPBalanca outra)
        {
            // string.Equals is true for two nulls and false for one null, so an unset description
            // matches only another unset one.
            if (!string.Equals(Descricao, outra.Descricao)) return true;
            // Nullable<int>.Equals treats two nulls as equal and a null against a number as
            // different; for example, null against 12 returns true here.
            if (!CoilBalancaLivre.Equals(outra.CoilBalancaLivre)) return true;
            if (!CoilCapturaManual.Equals(outra.CoilCapturaManual)) return true;
            if (!CoilInterrupcao.Equals(outra.CoilInterrupcao)) return true;
            if (!CoilPausa.Equals(outra.CoilPausa)) return true;
            if (!CoilReceitaEnviada.Equals(outra.CoilReceitaEnviada)) return true;
            if (!CoilValvula.Equals(outra.CoilValvula)) return true;
            if (!CoilAberturaUI.Equals(outra.CoilAberturaUI)) return true;
            if (!CoilVibrador.Equals(outra.CoilVibrador)) return true;
            if (!CoilVibradorUI.Equals(outra.CoilVibradorUI)) return true;
            if (!CoilInsuflador.Equals(outra.CoilInsuflador)) return true;
            if (!CoilInsufladorUI.Equals(outra.CoilInsufladorUI)) return true;
            if (!CoilCapturaEfetivo.Equals(outra.CoilCapturaEfetivo)) return true;
            if (!RegisterCiclo.Equals(outra.RegisterCiclo)) return true;
            if (!RegisterCicloAtual.Equals(outra.RegisterCicloAtual)) return true;
            if (!RegisterOrdemCarga.Equals(outra.RegisterOrdemCarga)) return true;
            if (!RegisterCodigoProducao.Equals(outra.RegisterCodigoProducao)) return true;
            if (!RegisterCodigoProducaoEstouro.Equals(outra.RegisterCodigoProducaoEstouro)) return true;
            if (!RegisterEtapa.Equals(outra.RegisterEtapa)) return true;
            if (!RegisterPeso.Equals(outra.RegisterPeso)) return true;
            // When this side is null, ?. yields null and the ?? makes the positions equal only if
            // outra's is null too; otherwise CLPPosicao.Equals decides.
            if (!(RegistradorPeso?.Equals(outra.RegistradorPeso) ?? outra.RegistradorPeso is null)) return true;
            if (!(LimiteDescargaManualValor?.Equals(outra.LimiteDescargaManualValor) ?? outra.LimiteDescargaManualValor is null)) return true;
            if (!(LimiteDescargaManualAcionamento?.Equals(outra.LimiteDescargaManualAcionamento) ?? outra.LimiteDescargaManualAcionamento is null)) return true;
            return false;
        }

        /// <summary>
        /// Deep copy by a JSON round trip of the runtime type.
        /// </summary>
        public virtual ICLPBalanca Clone()
        {
            // GetType() rather than CLPBalanca is passed, so an instance of a derived class is
            // rebuilt as that class and not as the base.
            return Conversores.FromJson(Conversores.ToJsonUtf8(this), GetType());
        }
    }
}
