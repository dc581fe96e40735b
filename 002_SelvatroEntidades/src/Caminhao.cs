using System.ComponentModel.DataAnnotations;

using Selvatro.Entidades.Cadastros;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    [POCOtoDB(Tipo = POCOType.CadastroPessoas)]
    public class Caminhao : Basico, IObservacao, ICadastro
    {
        /// <summary>
        /// Placa do caminhão
        /// </summary>
        [Key]
        public string Placa { get; set; }

        /// <summary>
        /// Observações sobre o caminhão
        /// </summary>
        public string Observacao { get; set; }

        /// <summary>
        /// Capacidade maxima em Metros Cúbicos
        /// </summary>
        public int Capacidade { get; set; }

        /// <summary>
        /// Tipo do caminhão
        /// </summary>
        public TipoCaminhao TipoCaminhao { get; set; }

        /// <summary>
        /// Carga mínima em Metros Cúbicos
        /// </summary>
        public int CargaMinima { get; set; }

        /// <summary>
        /// GPS do caminhão
        /// </summary>
        public string GPS { get; set; }

        /// <summary>
        /// Caminhão não pode ser usado
        /// </summary>
        public bool Bloqueado { get; set; }

        /// <summary>
        /// Código de integração externo
        /// </summary>
        public string CodigoIntegracao { get; set; }

        /// <summary>
        /// Verifica se um Caminhao não é igual a este
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool AlgoDiferente(ICadastro obj)
        {
            if (obj is not Caminhao caminhao)
            {
                return true;
            }

            // Ordinal comparison that is case sensitive, and null equals only null.
            if (!string.Equals(Placa, caminhao.Placa))
            {
                return true;
            }

            if (!string.Equals(Observacao, caminhao.Observacao))
            {
                return true;
            }

            if (!string.Equals(GPS, caminhao.GPS))
            {
                return true;
            }

            if (Capacidade != caminhao.Capacidade)
            {
                return true;
            }

            if (TipoCaminhao != caminhao.TipoCaminhao)
            {
                return true;
            }

            if (CargaMinima != caminhao.CargaMinima)
            {
                return true;
            }

            if (Bloqueado != caminhao.Bloqueado)
            {
                return true;
            }

            if (Auto != caminhao.Auto)
            {
                return true;
            }

            if (!string.Equals(CodigoIntegracao, caminhao.CodigoIntegracao))
            {
                return true;
            }

            if (!string.Equals(Descricao, caminhao.Descricao))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Display text, for example "ABC1D23 - 8m³".
        /// </summary>
        [BDIgnorar]
        public string ToDisplay
        {
            get
            {
                return $"{Placa} - {Capacidade}m³";
            }
        }

        public override string ToString()
        {
            return $"Caminhão {Placa}";
        }
    }
}
