/*
 * Holds a moisture value under an ID, with the related Produto object marked BDIgnorar.
 */
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    [POCOtoDB(Tipo = POCOType.ProdutoFeito)]
    public class ProdutoUmidade : Basico
    {
        public int ID { get; set; }

        public decimal Umidade { get; set; }

        [BDIgnorar]
        public Produto Produto { get; set; }
    }
}
