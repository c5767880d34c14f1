using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Melnotro.Data.Dimensional.PowerDimensions
{
    /// <summary>
    /// Reads the RKM codes (IEC 60062) of resistances and capacitances: the multiplier letter
    /// stands for the decimal point ("4K7" is 4.7 kΩ, "R47" 0.47 Ω, "4N7" 4.7 nF) or follows the
    /// number ("10K", "4,7 n"); the unit ("ohm", "Ω", "F") may follow. Letters are read in either
    /// case: R, K, M (mega) for resistances; P, N, U, M (milli) for capacitances.
    /// </summary>
    public static class RkmCode
    {
        private static readonly Dictionary<char, double> ResistanceLetters = new Dictionary<char, double>
        {
            { 'R', 1 }, { 'K', 1e3 }, { 'M', 1e6 },
        };

        private static readonly Dictionary<char, double> CapacitanceLetters = new Dictionary<char, double>
        {
            { 'P', 1e-12 }, { 'N', 1e-9 }, { 'U', 1e-6 }, { 'µ', 1e-6 }, { 'M', 1e-3 },
        };

        private static readonly Regex ResistanceCode = Build("ohms?|Ω");

        private static readonly Regex CapacitanceCode = Build("f");

        /// <summary>The resistance in ohms that the code gives; false when the text is no resistance code.</summary>
        public static bool TryParseResistance(string text, out double ohms) => TryParse(text, ResistanceCode, ResistanceLetters, out ohms);

        /// <summary>The capacitance in farads that the code gives; false when the text is no capacitance code.</summary>
        public static bool TryParseCapacitance(string text, out double farads) => TryParse(text, CapacitanceCode, CapacitanceLetters, out farads);

        private static Regex Build(string unit) =>
            new Regex(@"^\s*(?<int>\d*)(?:[.,](?<frac>\d+))?\s*(?<letter>\p{L})(?<tail>\d*)\s*(?:" + unit + @")?\s*$",
                RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        private static bool TryParse(string text, Regex code, Dictionary<char, double> letters, out double value)
        {
            value = 0;
            var match = text == null ? Match.Empty : code.Match(text);
            var letter = match.Success ? match.Groups["letter"].Value[0] : default;
            if (!match.Success || (!letters.TryGetValue(letter, out var multiplier) && !letters.TryGetValue(char.ToUpperInvariant(letter), out multiplier)))
            {
                return false;
            }

            var integral = match.Groups["int"].Value;
            var fraction = match.Groups["frac"].Success ? match.Groups["frac"].Value : match.Groups["tail"].Value;
            // A number before the letter takes no digits after it ("4.7K7" is no code), and a code
            // needs a digit somewhere.
            if ((match.Groups["frac"].Success && match.Groups["tail"].Length > 0) || integral.Length + fraction.Length == 0)
            {
                return false;
            }

            var number = double.Parse((integral.Length == 0 ? "0" : integral) + (fraction.Length == 0 ? string.Empty : "." + fraction),
                NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            value = number * multiplier;
            return true;
        }
    }
}
