// Stand-in for Alnevio.Cloud.Utilities.TrimBusinessEntity of the supply-chain cloud's utility
// library: company names without their legal-form suffix.
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Alnevio.Cloud.Utilities
{
    public static class TrimBusinessEntity
    {
        private static readonly string[] Entities =
        {
            "Incorporated", "Inc", "Corporation", "Corp", "Company", "Co", "Limited", "Ltd", "LLC", "LLP", "LP",
            "PLC", "GmbH", "AG", "KG", "SA", "SAS", "SARL", "SpA", "Srl", "BV", "NV", "AB", "AS", "Oy", "KK", "Pty", "Pte"
        };

        private static readonly Regex TrailingEntity = new Regex(
            @"[\s,]+(" + string.Join("|", Entities.Select(Regex.Escape)) + @")\.?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        /// <summary>
        /// "Texas Instruments Inc." and "Murata Manufacturing Co., Ltd." lose their legal forms
        /// ("Texas Instruments", "Murata Manufacturing"); null stays null.
        /// </summary>
        public static string fn_TrimBusinessEntity(string companyName)
        {
            if (companyName == null)
                return null;
            string trimmed = companyName.Trim();
            string previous;
            do
            {
                previous = trimmed;
                var match = TrailingEntity.Match(trimmed);
                if (match.Success && match.Index > 0)
                    trimmed = trimmed.Substring(0, match.Index).TrimEnd(' ', ',');
            } while (trimmed != previous);
            return trimmed;
        }
    }
}
