/*
 * Pairs a true-state image and a false-state image with a PLC position and a second position,
 * CLPAtua; its control name adds the imgCoil prefix.
 */
namespace Selvatro.Entidades
{
    public class CoilImagem : ParametrosInterface
    {
        [BDIgnorar]
        public override string ControlName => $"imgCoil{base.ControlName}";

        private CLPPosicao clpAtua;
        public CLPPosicao CLPAtua { get => clpAtua; set => clpAtua = value; }
        public byte[] ImagemTrue { get; set; }
        public byte[] ImagemFalse { get; set; }

        public override string ToString()
        {
            return $"{this.CLPPosicao} - {GetType().Name} {ControlName}";
        }
    }
}
