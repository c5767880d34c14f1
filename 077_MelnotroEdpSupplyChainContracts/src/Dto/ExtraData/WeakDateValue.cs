/*
 * Keeps a date both as its raw text and as a parsed value when parsing succeeds, so text that
 * cannot be parsed still displays.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    public class WeakDateValue
    {
        public string DisplayValue { get; set; }

        public DateTime? DateValue { get; set; }

        public static WeakDateValue FromString(string value, IFormatProvider formatProvider, System.Globalization.DateTimeStyles styles)
        {
            var result = new WeakDateValue { DisplayValue = value };

            // Null or empty text and failed parses leave DateValue null while DisplayValue keeps
            // the input. For example, "TBD" yields DisplayValue "TBD" and no date.
            if(!string.IsNullOrEmpty(value) && DateTime.TryParse(value, formatProvider, styles, out var dateValue))
            {
                result.DateValue = dateValue;
            }

            return result;
        }
    }
}
