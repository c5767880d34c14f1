using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.UI.Utils
{
    public static class PinMapAsString
    {
        /// <summary>
        /// Converts pins from the components library into pads on the pcb footprint.
        /// </summary>
        public static string PinsToPads(string mapAsString, string pins)
        {
            return SearchFromMappings(mapAsString, pins, 0, 1);
        }

        /// <summary>
        /// Converts pads from the pcb footprint into pins on the components library.
        /// </summary>
        public static string PadsToPins(string mapAsString, string pads)
        {
            return SearchFromMappings(mapAsString, pads, 1, 0);
        }

        /// <summary>
        /// Each matching section adds its result side once. When nothing matches, the input is
        /// returned unchanged, not an empty string.
        /// </summary>
        private static string SearchFromMappings(string mapAsString, string searchNumbers, int searchSide, int resultSide)
        {
            if (string.IsNullOrEmpty(searchNumbers))
                return string.Empty;

            // The search side is compared exactly after spaces are removed, so "1" does not match
            // "01".
            string[] pads = DecodeNumbers(searchNumbers);
            var result = new List<string>();

            foreach (string section in GetPinsSections(mapAsString))
            {
                string[] sections = section.Split(':');
                // Sections that do not split into exactly two sides around ':' are skipped.
                if (sections.Length == 2)
                {
                    string val = sections[resultSide];
                    foreach (string p in DecodeNumbers(sections[searchSide]))
                    {
                        if (pads.Contains(p))
                        {
                            result.Add(val);
                            break;
                        }
                    }
                }
            }

            if (result.Count == 0)
                return searchNumbers;

            return string.Join(",", result);
        }

        /// <summary>
        /// Split all the pin sections apart into an array of strings. This also takes care of 
        /// removing the parentheters
        /// </summary>
        private static string[] GetPinsSections(string pinMapAsString)
        {
            // Throws on a null or empty map, but only once searchNumbers is non-empty.
            if (string.IsNullOrEmpty(pinMapAsString))
                throw new ArgumentException("Value cannot be null or empty.", nameof(pinMapAsString));

            // Spaces are removed first, so "( 1:A ), ( 2:B )" still splits on "),(" into "1:A" and
            // "2:B".
            return pinMapAsString.Replace(" ", string.Empty).TrimStart('(')
                                                            .TrimEnd(')').Split(new[] { "),(" }, StringSplitOptions.None);
        }

        /// <summary>
        /// Split string into one or more strings on comma.
        /// </summary>
        private static string[] DecodeNumbers(string numbersAsString)
        {
            if (string.IsNullOrEmpty(numbersAsString))
                return new string[0];

            return numbersAsString.Replace(" ", string.Empty).Split(',');
        }
    }
}
