/*
 * Describes one PLC coil or register position, keyed by type and position, with flags for reading
 * and writing. ListaLeituraOrganizada turns the entries marked for reading into batches of
 * consecutive positions. Two comparers match entries either by Auto or by the Tipo and Posicao key
 * pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Seldabex.Tools;

namespace Selvatro.Entidades;

public class CLPLeituraEscrita : Basico, IToString
{
    [BDIgnorar]
    public override string ToString() => this.ToJson();
    [Key]
    public CoilRegister Tipo { get; set; }
    [Key]
    public int Posicao { get; set; }
    public bool Ler { get; set; }
    public bool Escrever { get; set; }
    [BDIgnorar]
    public int? Valor { get; set; }
    [BDIgnorar]
    public string Labels => $"{Posicao} - {Descricao}";

    /// <summary>
    /// Returns null, not an empty sequence, when no entry has Ler set, so callers must test for
    /// null. Example: coil entries at 3 and 4 and register entries at 4, 5 and 7 give the batches
    /// coil 3..4, register 4..5 and register 7, with the types in enum order.
    /// </summary>
    [BDIgnorar]
    public static IEnumerable<IEnumerable<CLPLeituraEscrita>> ListaLeituraOrganizada(IEnumerable<CLPLeituraEscrita> lista)
    {
        if (!lista.Any(m => m.Ler))
            return null;

        List<IEnumerable<CLPLeituraEscrita>> final = [];
        var c = lista.Where(m => m.Ler).OrderBy(m => m.Tipo).ThenBy(m => m.Posicao);
        List<CLPLeituraEscrita> k = default;
        for (int j = 0; j < c.Count(); j++)
        {
            if (j == 0)
            {
                k = new()
                {
                    c.ElementAt(j)
                };
                continue;
            }
            var atual = c.ElementAt(j);
            var anterior = c.ElementAt(j - 1);

            // Unlike CLPLeitura there is no size limit, so only gaps and type changes split batches,
            // and a batch never runs from one type into the next.
            if (atual.Tipo == anterior.Tipo && atual.Posicao - 1 == anterior.Posicao)
                k.Add(atual);
            else
            {
                // A gap or a type change closes the current batch, and a new one starts with the
                // current entry.
                final.Add(k);
                k = new()
                {
                    atual
                };
            }
        }

        // The last batch is never closed inside the loop, so it is added here.
        if (k is { Count: > 0 })
            final.Add(k);

        return final;
    }
}

public class CLPLeituraEscritaAutoComparer : IEqualityComparer<CLPLeituraEscrita>
{
    public bool Equals(CLPLeituraEscrita x, CLPLeituraEscrita y)
    {
        if (x is null && y is null)
            return true;
        else if (x is null || y is null)
            return false;
        else if (x.Auto == y.Auto)
            return true;
        else
            return false;
    }

    public int GetHashCode(CLPLeituraEscrita obj) => obj.Auto.GetHashCode();
}

public class CLPLeituraEscritaPosicaoComparer : IEqualityComparer<CLPLeituraEscrita>
{
    public bool Equals(CLPLeituraEscrita x, CLPLeituraEscrita y)
    {
        if (x is null && y is null)
            return true;
        else if (x is null || y is null)
            return false;
        else if (x.Tipo == y.Tipo && x.Posicao == y.Posicao)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Hashes the same two fields that Equals compares, so equal entries always share a hash.
    /// </summary>
    public int GetHashCode(CLPLeituraEscrita obj) => HashCode.Combine(obj.Tipo, obj.Posicao);
}
