/*
 * Holds an image and the values for set and reset, with its control name prefixed by imgAcionador.
 */
namespace Selvatro.Entidades
{
    public class Acionador : ParametrosInterface
    {
        public byte[] Imagem { get; set; }
        public int ValorParaSet { get; set; }
        public int ValorParaReset { get; set; }

        [BDIgnorar]
        public override string ControlName => $"imgAcionador{base.ControlName}";
    }
}
