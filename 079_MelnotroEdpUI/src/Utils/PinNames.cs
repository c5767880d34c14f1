/*
 * Parses and formats pin name lists, each call using a fresh DelimitedText with its default comma
 * delimiter and double quote.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.UI.Utils
{
    public static class PinNames
    {
        public static IEnumerable<string> Parse(string pinNames)
        {
            DelimitedText parser = new DelimitedText();
            return parser.Parse(pinNames);
        }

        public static string ToString(IEnumerable<string> pinNames)
        {
            DelimitedText parser = new DelimitedText();
            return parser.ToString(pinNames);
        }
    }
}
