using System;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Registro de 32 bits para apresentação.
    /// 
    /// </summary>
    public class RegisterApresenta : ParametrosInterface
    {
        /// <summary>
        /// Marked BDIgnorar, so the control name is built at runtime and is never stored.
        /// </summary>
        [BDIgnorarAttribute()]
        public override string ControlName => "lblRegister" + base.ControlName;
        /// <summary>
        /// Valor que vem do combo box para ser formatado e exibido - Somente para LCD
        /// </summary>
        [BDIgnorarAttribute()]
        public decimal? ValorComboLido { get; set; }
        public string Prefixo { get; set; }
        public string Sufixo { get; set; }
        public int? CasasDecimais { get; set; }

        /// <summary>
        /// Lê o valor de CLPPosicao. Se for do tipo combobox, lê o ValorCombo
        /// </summary>
        [BDIgnorarAttribute()]
        public decimal? ValorCalculado
        {
            get
            {
                // A value from the combo box takes precedence over the register reading and is
                // returned unscaled and unrounded.
                if (ValorComboLido != null)
                    return ValorComboLido.Value;
                if (CLPPosicao?.Valor != null)
                {
                    // The raw register holds an integer scaled by 10^CasasDecimais; for example,
                    // 12345 with 2 decimals gives 123.45. A null CasasDecimais divides by 1.
                    int digitos = CasasDecimais ?? 0;
                    double div = Math.Pow(10, digitos);
                    return Math.Round(CLPPosicao.Valor.Value / (decimal)div, digitos);
                }
                return null;
            }
        }
    }
}
