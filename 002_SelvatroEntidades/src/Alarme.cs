/*
 * Builds alarm records from a CLPErros problem and an optional order, and defines when two alarms
 * count as the same. Create copies the problem's actions, code and description, and takes the IDs
 * from the order; it accepts a null order. Equals and AlarmeComparer both key on Auto. When Auto
 * is zero they fall back to CodigoErro, so unsaved alarms with the same error code count as
 * duplicates.
 */
using System.Diagnostics.CodeAnalysis;

using Seldabex.Tools;

namespace Selvatro.Entidades
{
    [POCOtoDB(Tipo = POCOType.Inalteravel)]
    public class Alarme : Basico, IEquatable<Alarme>
    {
        public int CodigoErro { get; set; }
        public string User { get; set; }
        public int? IDproducao { get; set; }
        public int? IDpedido { get; set; }
        public string AcaoExecutada { get; set; }
        public bool? EscolhaSimNao { get; set; }
        public DateTime? Resolvido { get; set; }

        [BDIgnorar]
        public IEnumerable<CLPPosicao> AcoesSim { get; set; }
        [BDIgnorar]
        public IEnumerable<CLPPosicao> AcoesNao { get; set; }
        [BDIgnorar]
        public IEnumerable<CLPPosicao> Executar { get; set; }
        public DateTime? DataResposta { get; set; }
        public bool? Autorizado { get; set; }
        public string UsuarioResposta { get; set; }

        [BDIgnorar]
        public PedidoControleMaster Pedido { get; set; }

        [BDIgnorar]
        public Producao Producao { get; set; }
        [BDIgnorar]
        public CLPErros CLPErros { get; set; }
        public Alarme()
        { }

        public static Alarme Create(CLPErros problema, PedidoControleMaster pedido)
        {
            Alarme alarme = new()
            {
                AcoesNao = problema.AcoesNao,
                AcoesSim = problema.AcoesSim,
                CodigoErro = problema.Auto,
                Descricao = problema.Descricao,
                CLPErros = problema,
                IDpedido = pedido?.Auto,
                Pedido = pedido,
                IDproducao = pedido?.Producao?.Auto ?? pedido?.IDproducao,
                Producao = pedido?.Producao,
            };
            return alarme;
        }

        public bool Equals(Alarme other)
        {
            if (other == null)
                return false;
            if (this == other)
                return true;
            // Two unsaved alarms, with Auto 0 on both, match by error code: both with CodigoErro 7
            // are equal. If only one has Auto 0, their Auto values differ and they are not equal.
            if (other.Auto == 0 && Auto == 0)
                return other.CodigoErro == CodigoErro;
            return other.Auto.Equals(Auto);
        }
    }
    public class AlarmeComparer : IEqualityComparer<Alarme>
    {
        public bool Equals(Alarme x, Alarme y)
        {
            return x.Equals(y);
        }

        /// <summary>
        /// The hash mirrors Equals: Auto when it is set, else CodigoErro, so alarms that Equals
        /// treats as equal also hash alike.
        /// </summary>
        public int GetHashCode([DisallowNull] Alarme obj)
        {
            if (obj.Auto == 0)
                return obj.CodigoErro.GetHashCode();
            return obj.Auto.GetHashCode();
        }
    }
}
