using System.Text.Json.Serialization;

using Selvatro.Entidades.Cadastros;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    /// <summary>
    /// Origem da Carga
    /// </summary>
    [POCOtoDB(Tipo = POCOType.CadastroPessoas)]
    public class Obra : Enderecos, IObservacao
    {
        /// <summary>
        /// ID do Cliente, se for nulo a credito é da empresa
        /// </summary>
        public int? CodigoCliente { get; set; }
        /// <summary>
        /// Distancia em KM da Central até esta obra
        /// </summary>
        public decimal? DistanciaKm { get; set; }
        /// <summary>
        /// Tempo de viagem em minutos
        /// </summary>
        public int TempoViagem { get; set; }
        /// <summary>
        /// Obra Certificada
        /// </summary>
        public bool? Certificada { get; set; }
        /// <summary>
        /// Obra Bloquada, pedidos não são mais criados para este id
        /// </summary>
        public bool Bloqueado { get; set; }
        /// <summary>
        /// Observação sobre a obra
        /// </summary>
        public string Observacao { get; set; }
        /// <summary>
        /// Cliente que requisitou e faturará
        /// </summary>
        [BDIgnorar]
        [JsonIgnore]
        public Cliente Cliente { get; set; }

        public string ToTooltip()
        {
            return $"{Descricao} - {Endereco} - {TempoViagem} min";
        }

        public override string ToString()
        {
            return ToTooltip();
        }

        /// <summary>
        /// obj must be a non-null Obra. For CodigoCliente, DistanciaKm and Certificada both
        /// the presence of a value and the value itself are compared.
        /// </summary>
        public override bool AlgoDiferente(ICadastro obj)
        {
            Obra objeto = obj as Obra;
            if (!string.Equals(Observacao, objeto.Observacao))
            {
                return true;
            }

            if (!CodigoCliente.HasValue)
            {
                if (objeto.CodigoCliente.HasValue)
                {
                    return true;
                }
            }
            if (CodigoCliente.HasValue)
            {
                if (CodigoCliente != objeto.CodigoCliente)
                {
                    return true;
                }
            }
            if (!DistanciaKm.HasValue)
            {
                if (objeto.DistanciaKm.HasValue)
                {
                    return true;
                }
            }
            if (DistanciaKm.HasValue)
            {
                if (DistanciaKm != objeto.DistanciaKm)
                {
                    return true;
                }
            }
            if (!Certificada.HasValue)
            {
                if (objeto.Certificada.HasValue)
                {
                    return true;
                }
            }
            if (Certificada.HasValue)
            {
                if (Certificada != objeto.Certificada)
                {
                    return true;
                }
            }
            if (TempoViagem != objeto.TempoViagem)
            {
                return true;
            }
            if (Bloqueado != objeto.Bloqueado)
            {
                return true;
            }

            // Address and identity fields are checked last.
            return base.AlgoDiferente(objeto);
        }
    }
}
