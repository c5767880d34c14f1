using System.Globalization;
using System.Text.RegularExpressions;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Utils
{
    /// <summary>
    /// Finds the electronic values in a search text ("10k", "4.7uF", "4k7", "100 nF") and the forms
    /// the server's components may write each in: the value with its prefix, with and without its
    /// unit, matched exactly, and the value's number with its prefix as the start of a word. The
    /// values found are taken out of the text.
    /// </summary>
    internal static class ElectronicUnitsProcessor
    {
        private static readonly Regex Value = new Regex(
            @"(?<![\w.,])(?<number>\d+(?:[.,]\d+)?)\s?(?<prefix>[pnuµmkKMG]?)(?<unit>ohms?|Ω|Hz|F|H|V|A|W)?(?![\w.,])",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        private static readonly Regex Rkm = new Regex(@"(?<![\w.,])(?<whole>\d+)(?<prefix>[pnuµmkKMGR])(?<fraction>\d+)(?![\w.,])", RegexOptions.CultureInvariant);

        public static bool TryGetAllUnitVariants(ref string request, IEnumerable<CategoryValue> categories, out IEnumerable<UnitVariant> unitVariants)
        {
            var variants = new List<UnitVariant>();
            request = Rkm.Replace(request, match =>
            {
                var prefix = match.Groups["prefix"].Value == "R" ? string.Empty : match.Groups["prefix"].Value;
                AddVariants(variants, match.Groups["whole"].Value + "." + match.Groups["fraction"].Value, prefix, string.Empty);
                return string.Empty;
            });
            request = Value.Replace(request, match =>
            {
                // A bare number without prefix or unit is no electronic value; it stays in the text.
                if (match.Groups["prefix"].Length == 0 && match.Groups["unit"].Length == 0)
                    return match.Value;
                AddVariants(variants, match.Groups["number"].Value.Replace(',', '.'), match.Groups["prefix"].Value, match.Groups["unit"].Value);
                return string.Empty;
            }).Trim();

            unitVariants = variants;
            return variants.Count > 0;
        }

        private static void AddVariants(List<UnitVariant> variants, string number, string prefix, string unit)
        {
            number = double.Parse(number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            if (prefix == "u")
                prefix = "µ";
            var symbol = unit.StartsWith("ohm", StringComparison.OrdinalIgnoreCase) ? "Ω" : unit;
            variants.Add(new UnitVariant(number + prefix, true));
            if (symbol.Length > 0)
            {
                variants.Add(new UnitVariant(number + prefix + symbol, true));
                variants.Add(new UnitVariant(number + " " + prefix + symbol, true));
            }

            variants.Add(new UnitVariant(number + prefix + "*", false));
        }
    }
}
