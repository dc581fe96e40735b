using Selvatro.Entidades.Cadastros;
using Seldabex.Tools;

namespace Selvatro.Entidades
{
    [POCOtoDB(Tipo = POCOType.CadastroPessoas)]
    public class Motorista : Enderecos, ICPFouCNPJ, IObservacao
    {
        /// <summary>
        /// Observacao sobre o Motorista
        /// </summary>
        public string Observacao { get; set; }
        /// <summary>
        /// CPF ou CNPJ do Motorista
        /// </summary>
        public string CPFouCNPJ { get; set; }

        /// <summary>
        /// Bloqueado (Não poder ser usado em uma programação)
        /// </summary>
        public bool Bloqueado { get; set; }

        /// <summary>
        /// obj must be a non-null Motorista; otherwise c is null and the next field access throws.
        /// </summary>
        public override bool AlgoDiferente(ICadastro obj)
        {
            Motorista c = obj as Motorista;
            if (!string.Equals(Observacao, c.Observacao))
            {
                return true;
            }

            if (!string.Equals(CPFouCNPJ, c.CPFouCNPJ))
            {
                return true;
            }

            if (Bloqueado != c.Bloqueado)
            {
                return true;
            }
            // Falls back to the shared address and identity checks.
            return base.AlgoDiferente(c);
        }

        public override string ToString()
        {
            return $"[{Auto}]{Descricao}";
        }
    }
}
