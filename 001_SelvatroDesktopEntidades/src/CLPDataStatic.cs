/*
 * Keeps the desktop's latest known state of every scale in process-wide static properties: six
 * single scales plus the aggregate-box and cement-silo lists. Update(IBalanca) replaces one single
 * scale chosen by its runtime type. Update(IEnumerable) replaces one of the two lists.
 * ComparaEAtualizaBalancas copies in every non-null part of a CLPData reading. Balancas then
 * flattens all stored scales into one list for callers.
 */
using System.Collections.Generic;
using System.Linq;
using Selvatro.Entidades;

namespace Selvatro.Desktop.Entidades;

/// <summary>
/// Classe para guardar o estado atual das balanças
/// </summary>
public static class CLPDataStatic
{
    public static BalancaAditivo BalancaAditivo { get; set; }
    public static BalancaAgregado BalancaAgregado { get; set; }
    public static BalancaAgua BalancaAgua { get; set; }
    public static BalancaCimento BalancaCimento { get; set; }
    public static BalancaFibra BalancaFibra { get; set; }
    public static BalancaSilica BalancaSilica { get; set; }

    public static List<BalancaAgregado> BalancaCaixaAgregados { get; set; }
    public static List<BalancaCimento> BalancaSiloCimentos { get; set; }

    /// <summary>
    /// Atualiza as balanças do lado do Desktop
    /// </summary>
    public static void Update(IBalanca balanca)
    {
        // Types are tested in this order. A null argument or an implementation matching none of
        // the six changes nothing, because `is` is false for null.
        if (balanca is BalancaAditivo) BalancaAditivo = (BalancaAditivo)balanca;
        else if (balanca is BalancaAgregado) BalancaAgregado = (BalancaAgregado)balanca;
        else if (balanca is BalancaAgua) BalancaAgua = (BalancaAgua)balanca;
        else if (balanca is BalancaCimento) BalancaCimento = (BalancaCimento)balanca;
        else if (balanca is BalancaFibra) BalancaFibra = (BalancaFibra)balanca;
        else if (balanca is BalancaSilica) BalancaSilica = (BalancaSilica)balanca;
    }

    public static void Update(IEnumerable<IBalanca> balancas)
    {
        // Null or empty input returns early, so it never clears a list that is already stored.
        if (balancas == null || !balancas.Any()) return;

        // Only the first element decides which list is replaced. If a later element is of another
        // type, Cast throws an InvalidCastException when ToList runs. A first element of neither
        // type leaves both lists unchanged.
        if (balancas.ElementAt(0) is BalancaAgregado)
            BalancaCaixaAgregados = balancas.Cast<BalancaAgregado>().ToList();

        else if (balancas.ElementAt(0) is BalancaCimento)
            BalancaSiloCimentos = balancas.Cast<BalancaCimento>().ToList();
    }

    public static IEnumerable<IBalanca> Balancas
    {
        get
        {
            // The six single scales are always added, even when null, so the result has at least
            // six entries and may hold nulls. For example, with only BalancaAgua set and two silos
            // stored, it has 8 entries and five of them are null.
            var lista = new List<IBalanca>()
            {
                BalancaAditivo, BalancaAgregado, BalancaAgua, BalancaCimento, BalancaFibra, BalancaSilica
            };

            if (BalancaCaixaAgregados != null && BalancaCaixaAgregados.Count > 0)
                lista.AddRange(BalancaCaixaAgregados);

            if (BalancaSiloCimentos != null && BalancaSiloCimentos.Count > 0)
                lista.AddRange(BalancaSiloCimentos);

            return lista;
        }
    }

    /// <summary>
    /// atualiza cada balança com a entidade lida, quando esta não for nula
    /// </summary>
    /// <returns>true se alguma balança foi atualizada</returns>
    public static bool ComparaEAtualizaBalancas(CLPData data)
    {
        bool leituraRealizada = false;

        if (data.BalancaAditivo != null)
        {
            leituraRealizada = true;
            BalancaAditivo = data.BalancaAditivo;
        }

        if (data.BalancaAgregado != null)
        {
            leituraRealizada = true;
            BalancaAgregado = data.BalancaAgregado;
        }

        if (data.BalancaAgua != null)
        {
            leituraRealizada = true;
            BalancaAgua = data.BalancaAgua;
        }

        if (data.BalancaCimento != null)
        {
            leituraRealizada = true;
            BalancaCimento = data.BalancaCimento;
        }

        if (data.BalancaFibra != null)
        {
            leituraRealizada = true;
            BalancaFibra = data.BalancaFibra;
        }

        if (data.BalancaSilica != null)
        {
            leituraRealizada = true;
            BalancaSilica = data.BalancaSilica;
        }

        // The list reference is assigned, not copied, so later changes to data's list show up
        // here. An empty but non-null list still counts as a reading and replaces the stored one.
        if (data.BalancaCaixaAgregados != null)
        {
            leituraRealizada = true;
            BalancaCaixaAgregados = data.BalancaCaixaAgregados;
        }


        if (data.BalancaSiloCimentos != null)
        {
            leituraRealizada = true;
            BalancaSiloCimentos = data.BalancaSiloCimentos;
        }

        return leituraRealizada;
    }
}
