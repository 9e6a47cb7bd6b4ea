using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.EIF.Tools
{
    public static class ArrayHandler
    {
        /// <summary>
        /// verbindet die Texte der Elemente mit dem Trennzeichen
        /// </summary>
        public static string ArrayToString<T>(IEnumerable<T> items, string separator, Func<T, string> toString)
        {
            // Empty input gives an empty string; ["None", "None"] with "," gives "None,None".
            return string.Join(separator, items.Select(toString));
        }
    }
}
