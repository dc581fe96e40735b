/*
 * Hash-based comparer for Misturador. Equality defers to x.Equals(y) and is false if either side
 * is null. The hash uses Auto, or CoilLigado when Auto is 0.
 */
using System.Diagnostics.CodeAnalysis;

namespace Selvatro.Entidades
{
    public class MisturadorComparer : IEqualityComparer<Misturador>
    {
        public bool Equals(Misturador? x, Misturador? y)
        {
            if (x == null || y == null)
                return false;
            return x.Equals(y);
        }

        public int GetHashCode([DisallowNull] Misturador obj)
        {
            if (obj.Auto == 0)
                return obj.CoilLigado.GetHashCode();
            return obj.Auto.GetHashCode();
        }
    }


}
