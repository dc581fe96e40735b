/*
 * Adds notes, a tax ID and a blocked flag to an address record for a customer, and extends change
 * detection to those fields.
 */
using Selvatro.Entidades.Cadastros;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    [POCOtoDB(Tipo = POCOType.CadastroPessoas)]
    public class Cliente : Enderecos, IObservacao
    {
        /// <summary>
        /// Observacao
        /// </summary>
        [Tamanho("512")]
        public string Observacao { get; set; }
        /// <summary>
        /// CPF ou CNPJ do Cliente
        /// </summary>
        public string CPFouCNPJ { get; set; }


        /// <summary>
        /// Cliente está bloqueado
        /// </summary>
        public bool Bloqueado { get; set; }

        public override bool AlgoDiferente(ICadastro cadastro)
        {
            // cadastro must be a non-null Cliente: the cast throws for other types, and null fails
            // at the first field read. The fields here are checked first, then the base compares
            // address, description and Auto.
            Cliente cliente = (Cliente)cadastro;
            if (!string.Equals(Observacao, cliente.Observacao))
            {
                return true;
            }
            if (!string.Equals(CPFouCNPJ, cliente.CPFouCNPJ))
            {
                return true;
            }
            if (Bloqueado != cliente.Bloqueado)
            {
                return true;
            }
            return base.AlgoDiferente(cliente);
        }

        public override string ToString()
        {
            return $"[{Auto}]{Descricao}";
        }
    }
}
