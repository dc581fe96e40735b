/*
 * Holds the address and contact fields shared by registry records and detects whether another
 * record differs from this one. AlgoDiferente is virtual: subclasses compare their own fields
 * first and then call down here for the address, contact, description and Auto checks. It returns
 * true at the first mismatch, so the order of checks only decides which comparison ends the scan.
 */
using Selvatro.Entidades.Cadastros;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    public class Enderecos : Basico, ICadastro
    {
        /// <summary>
        /// CEP do endereco
        /// </summary>
        public string CEP { get; set; }
        /// <summary>
        /// Endereco (Rua Av, etc)
        /// </summary>
        public string Endereco { get; set; }
        /// <summary>
        /// Número do endereco
        /// </summary>
        public string Numero { get; set; }
        /// <summary>
        /// Complemento
        /// </summary>
        public string Complemento { get; set; }
        /// <summary>
        /// Bairro
        /// </summary>
        public string Bairro { get; set; }
        /// <summary>
        /// Cidade
        /// </summary>
        public string Cidade { get; set; }
        /// <summary>
        /// Estado
        /// </summary>
        public string Estado { get; set; }
        /// <summary>
        /// EMail
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Telefone
        /// </summary>
        public string Telefone1 { get; set; }
        /// <summary>
        /// Telefone 2
        /// </summary>
        public string Telefone2 { get; set; }

        /// <summary>
        /// Returns true when obj is not an Enderecos at all, including null. The string comparisons
        /// are ordinal and case-sensitive, and two nulls count as equal: Complemento null on both
        /// sides matches, while null against an empty string does not.
        /// </summary>
        public virtual bool AlgoDiferente(ICadastro obj)
        {
            if (obj is not Enderecos c)
            {
                return true;
            }

            if (!string.Equals(CEP, c.CEP))
            {
                return true;
            }

            if (!string.Equals(Endereco, c.Endereco))
            {
                return true;
            }

            if (!string.Equals(Numero, c.Numero))
            {
                return true;
            }

            if (!string.Equals(Complemento, c.Complemento))
            {
                return true;
            }

            if (!string.Equals(Bairro, c.Bairro))
            {
                return true;
            }

            if (!string.Equals(Cidade, c.Cidade))
            {
                return true;
            }

            if (!string.Equals(Estado, c.Estado))
            {
                return true;
            }

            if (!string.Equals(Email, c.Email))
            {
                return true;
            }

            if (!string.Equals(Telefone1, c.Telefone1))
            {
                return true;
            }

            if (!string.Equals(Telefone2, c.Telefone2))
            {
                return true;
            }

            if (!string.Equals(Descricao, c.Descricao))
            {
                return true;
            }

            // Auto is compared as well, so the same data stored under a different key is reported
            // as different.
            if (Auto != c.Auto)
            {
                return true;
            }

            return false;
        }
    }
}
