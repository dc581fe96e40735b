/*
 * Stores a button's recipe ID, volume, optional PLC position and value, and image ID; Receita
 * holds the loaded recipe and is not persisted.
 */
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    [POCOtoDB(Tipo = POCOType.CadastroPessoas)]
    public class Botao : Basico
    {
        public int ReceitaID { get; set; }
        public double Volume { get; set; }
        public int? CLPPosicao { get; set; }
        public int? CLPValor { get; set; }
        public int? ImagemID { get; set; }

        [BDIgnorar]
        public ReceitaCabecalho Receita { get; set; }
    }
}
