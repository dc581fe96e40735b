using Seldabex.Tools;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Header of a production run: the order and recipe it makes, the mixer it runs on, the items to
    /// make and made, and when it started and ended.
    /// </summary>
    [POCOtoDB(Tipo = POCOType.AutoIncremento)]
    public class Producao : Basico, IObservacao
    {
        public int IDPedido { get; set; }
        public int? IDreceita { get; set; }
        public string Observacao { get; set; }
        public string Justificativa { get; set; }
        public DateTime? DataInicio { get; set; }
        public DateTime? DataTermino { get; set; }

        [BDIgnorar]
        public PedidoControleMaster PedidoControle { get; set; }
        [BDIgnorar]
        public ReceitaCabecalho Receita { get; set; }
        [BDIgnorar]
        public Misturador Misturador { get; set; }
        [BDIgnorar]
        public MisturadorMovimento MisturadorMovimento { get; set; }
        [BDIgnorar]
        public IEnumerable<ProdutoFazer> ItensFazer { get; set; }
        [BDIgnorar]
        public IEnumerable<ProdutoFeito> ItensFeito { get; set; }
    }
}
