using Seldabex.Tools;

namespace Selvatro.Entidades
{
    /// <summary>
    /// PLC coil and register addresses of a conveyor.
    /// </summary>
    public class CLPEsteira : Basico, ICLPEsteira
    {
        public int? CoilPausa { get; set; }
        public int? CoilPausaUI { get; set; }
        public int CoilLigaDesliga { get; set; }
        public int? CoilLigaDesligaUI { get; set; }
        public int? CoilLeitura { get; set; }
        public int? RegisterLeitura { get; set; }
        public CLPPosicao TempoLigadoConfig { get; set; }
        public int? RegisterTempoLigado { get; set; }

        /// <summary>
        /// True when the description or any address differs from outra; TempoLigadoConfig is
        /// compared by address and value. outra must not be null.
        /// </summary>
        public virtual bool AlgoDiferente(ICLPEsteira outra)
        {
            if (!string.Equals(Descricao, outra.Descricao)) return true;
            if (!CoilPausa.Equals(outra.CoilPausa)) return true;
            if (!CoilPausaUI.Equals(outra.CoilPausaUI)) return true;
            if (!CoilLigaDesliga.Equals(outra.CoilLigaDesliga)) return true;
            if (!CoilLigaDesligaUI.Equals(outra.CoilLigaDesligaUI)) return true;
            if (!CoilLeitura.Equals(outra.CoilLeitura)) return true;
            if (!RegisterLeitura.Equals(outra.RegisterLeitura)) return true;
            if (!RegisterTempoLigado.Equals(outra.RegisterTempoLigado)) return true;
            if (!(TempoLigadoConfig?.Equals(outra.TempoLigadoConfig) ?? outra.TempoLigadoConfig is null)) return true;
            return false;
        }

        /// <summary>
        /// Deep copy by a JSON round trip of the runtime type.
        /// </summary>
        public virtual ICLPEsteira Clone()
        {
            return Conversores.FromJson(Conversores.ToJsonUtf8(this), GetType());
        }

        /// <summary>
        /// The setup sent to the PLC: the time the conveyor runs, when its address and value are set.
        /// </summary>
        public IEnumerable<CLPPosicao> CLPSetups()
        {
            var retorno = new List<CLPPosicao>();
            if (TempoLigadoConfig != null && !TempoLigadoConfig.ErroValor)
                retorno.Add(TempoLigadoConfig);
            return retorno;
        }
    }
}
