/*
 * Uses reflection over the assembly holding this class to find the types directly marked with
 * POCOtoDBAttribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Selvatro.Desktop.Entidades;

public static class GetAssembly
{
    public static Assembly Assembly => Assembly.GetExecutingAssembly();

    public static IEnumerable<Type> POCOClasses
    {
        get
        {
            if (Assembly != null)
            {
                Type[] types = Assembly.GetTypes();
                // An assembly with no types yields null rather than an empty sequence. The filter
                // is lazy.
                if (types != null && types.Length > 0)
                    return types.Where(m => m.IsDefined(typeof(POCOtoDBAttribute), false));
            }

            return null;
        }
    }
}
