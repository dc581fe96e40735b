/*
 * Exposes one settable string holding either a CPF or a CNPJ.
 */
namespace Selvatro.Entidades
{
    public interface ICPFouCNPJ
    {
        string CPFouCNPJ { get; set; }
    }
}
