/*
 * Two profile sets are equal when the current profile and every name in Perfis match in order, by
 * ordinal comparison. A null other compares as unequal.
 */
using System;

namespace Selvatro.Entidades;
public class CLPPerfil : IEquatable<CLPPerfil>
{
    public string PerfilAtual { get; set; }
    public bool Equals(CLPPerfil other)
    {
        if (!string.Equals(PerfilAtual, other?.PerfilAtual))
            return false;
        if (Perfis.Length != other?.Perfis?.Length)
            return false;

        for (int i = 0; i < Perfis.Length; i++)
        {
            if (!string.Equals(Perfis[i], other?.Perfis[i]))
                return false;
        }
        return true;
    }

    public string[] Perfis { get; set; } = [];
}
