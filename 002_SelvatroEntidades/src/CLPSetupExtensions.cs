/*
 * Clones a sequence of CLPSetup lazily, one Clone per element as it is enumerated; a null or empty
 * source yields nothing.
 */
using System.Collections.Generic;
using System.Linq;

namespace Selvatro.Entidades
{
    public static class CLPSetupExtensions
    {
        public static IEnumerable<CLPSetup> Clone(this IEnumerable<CLPSetup> setups)
        {
            if (setups == null) yield break;
            if (!setups.Any()) yield break;
            
            foreach (var f in setups)
            {
                yield return f.Clone();
            }
        }
    }
}
