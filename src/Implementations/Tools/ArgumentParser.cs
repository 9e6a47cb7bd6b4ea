using System;
using System.Collections;
using System.Linq;

namespace torneTec.EIF.Tools
{
    public static class ArgumentParser
    {
        /// <summary>
        /// sucht die erste Verwendung, deren Typen die führenden Argumente der Reihe nach erfüllen
        /// </summary>
        /// <returns>Index der Verwendung</returns>
        /// <exception cref="ArgumentException">keine Verwendung passt</exception>
        public static int CheckArgumentSchema(IList args, Type[][] usages)
        {
            for (int i = 0; i < usages.Length; i++)
            {
                // The count check runs first, so args[j] is never out of range. A null argument
                // never fits, because IsInstanceOfType(null) is false.
                if (args.Count >= usages[i].Length && usages[i].Select((type, j) => type.IsInstanceOfType(args[j])).All(fits => fits))
                    return i;
            }
            throw new ArgumentException("Die Argumente passen zu keiner Verwendung", nameof(args));
        }
    }
}
