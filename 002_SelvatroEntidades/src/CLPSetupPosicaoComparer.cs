/*
 * Treats two CLPSetup objects as equal when their Variavel strings match exactly (ordinal,
 * case-sensitive), ignoring every other field; two nulls are equal, and hashing uses Variavel.
 */
using System.Collections.Generic;

namespace Selvatro.Entidades
{
    public class CLPSetupPosicaoComparer : IEqualityComparer<CLPSetup>
    {
        public bool Equals(CLPSetup x, CLPSetup y)
        {
            if (x == null && y == null) return true;
            if (x == null || y == null) return false;
            if (string.Equals(x.Variavel, y.Variavel)) return true;

            return false;
        }

        public int GetHashCode(CLPSetup obj)
        {
            return obj.Variavel.GetHashCode();
        }
    }
}
