/*
 * Base for parameters tied to a PLC position: the control name combines Auto with the position's
 * variable, and Atualize_se refreshes the position from a batch of readings.
 */
using System.ComponentModel.DataAnnotations;

using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public abstract class ParametrosInterface : Basico, IParametrosInterface
    {
        /// <summary>
        /// Auto 5 with variable "M10" gives "5_M10"; a null position or variable gives "5_0".
        /// </summary>
        [BDIgnorar]
        public virtual string ControlName => $"{Auto}_{CLPPosicao?.Variavel ?? "0"}";
        private CLPPosicao clpPosicao;
        public CLPPosicao CLPPosicao { get => clpPosicao; set => clpPosicao = value; }

        public override string ToString()
        {
            return $"{this.CLPPosicao} - {GetType().Name} {ControlName}";
        }
        /// <summary>
        /// Returns early on empty readings or a position without a variable. Otherwise it passes
        /// the backing field by ref, so the extension can update or replace the position.
        /// </summary>
        public void Atualize_se(IEnumerable<CLPLeitura> leituras)
        {
            if (leituras == null || !leituras.Any())
            {
                return;
            }

            if (string.IsNullOrEmpty(CLPPosicao?.Variavel))
            {
                return;
            }

            leituras.CLPPosicaoValor(ref clpPosicao);

        }

        public bool? EmUso { get; set; } = true;
    }
}
