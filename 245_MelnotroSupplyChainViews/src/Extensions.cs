/*
 * Helpers that validate prices and quantities, format money and quantities as text, and map
 * lifecycle statuses and risk levels to attention levels. Quantity formatting uses a copy of the
 * current culture's number format with a space as group separator, built once in the static
 * constructor.
 */
using System;
using System.Globalization;
using Melnotro.SupplyChain.Views;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.SupplyChain.Views {
    public static class Extensions {

        private static readonly NumberFormatInfo quantityNf;

        public static bool IsValidPrice(this double priceValue)
        {
            // Zero, negatives, NaN and infinities all fail.
            return !double.IsNaN(priceValue) && !double.IsInfinity(priceValue) && priceValue > 1e-16;
        }

        public static bool IsValidPrice(this double? price)
        {
            return price.HasValue && price.Value.IsValidPrice();
        }

        public static bool IsValidQuantity(this int quantity)
        {
            // Zero counts as a valid quantity.
            return quantity >= 0;
        }

        public static string Format(this MoneyValue money)
        {
            return money.Amount.FormatWithCurrencySign(money.CurrencyCode);
        }

        public static string FormatWithCurrencySign(this double money, string currencyCode)
        {
            // The invariant culture always gives a dot as decimal separator. Amounts below 1 keep
            // up to five decimals, so 0.0125 gives "0.0125", while 12.5 gives "12.50".
            string str = money.ToString(money < 1 ? "0.00###" : "0.00",CultureInfo.InvariantCulture);
            switch (currencyCode)
            {
                case "USD":
                    return "$" + str;
                case "GBP":
                    return "£" + str;
                case "AUD":
                    return "A$" + str;
                case "CNY":
                    return "￥" + str;
                case "EUR":
                    return "€" + str;
            }
            // Unknown codes, including null, go after a space, e.g. "12.50 JPY".
            return str + " " + currencyCode;
        }

        static Extensions() {
            // The culture is captured when the class is first used, so later culture changes don't
            // affect quantity formatting.
            quantityNf = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            quantityNf.NumberGroupSeparator = " ";
        }

        /// <summary>
        /// Values up to 10000, and all negatives, are printed in full with the general format,
        /// which adds no group separators. Larger values are truncated by integer division, so
        /// 15999 gives "15k".
        /// </summary>
        public static string FormatQuantityK(this long value)
        {
            if (value <= 10000)
            {
                return value.ToString(quantityNf);
            }
            else
            {
                return $"{(value / 1000)}k";
            }
        }

        public static string FormatQuantityK(this int value)
        {
            return FormatQuantityK((long)value);
        }

        public static string FormatQuantity(this long value)
        {
            // The n0 format uses the space separator, so 1234567 gives "1 234 567".
            return String.Format(quantityNf, "{0:n0}", value);
        }

        public static string FormatQuantity(this int value)
        {
            return FormatQuantity((long)value);
        }

        /// <summary>
        /// Any status not listed here maps to Neutral.
        /// </summary>
        public static AttentionLevel GetLifecycleAttentionLevel(this ManufacturerLifecycleStatusId statusId)
        {
            switch (statusId)
            {
                case ManufacturerLifecycleStatusId.RoHScompliant:
                case ManufacturerLifecycleStatusId.Active:
                    return AttentionLevel.Good;
                case ManufacturerLifecycleStatusId.Obsolete:
                case ManufacturerLifecycleStatusId.Discontinued:
                    return AttentionLevel.Critical;
                case ManufacturerLifecycleStatusId.NA:
                    return AttentionLevel.Unknown;
                case ManufacturerLifecycleStatusId.Nrnd:
                    return AttentionLevel.Attention;
                default:
                    return AttentionLevel.Neutral;
            }
        }

        public static AttentionLevel GetLifecycleAttentionLevel(this LifecycleRiskLevel statusId)

        {
            switch (statusId)
            {
                case LifecycleRiskLevel.Low:
                    return AttentionLevel.Good;
                case LifecycleRiskLevel.Medium:                    
                    return AttentionLevel.Attention;
                case LifecycleRiskLevel.High:
                    return AttentionLevel.Critical;
                case LifecycleRiskLevel.NA:
                    return AttentionLevel.Unknown;
                default:
                    return AttentionLevel.Neutral;
            }
        }

        /// <summary>
        /// For the four listed levels, the mapped status gives the same attention level as the risk
        /// level itself. For example, Medium maps to Nrnd, and both give Attention.
        /// </summary>
        public static ManufacturerLifecycleStatusId GetManufacturerLifecycleStatus(this LifecycleRiskLevel statusId)
        {
            switch (statusId)
            {
                case LifecycleRiskLevel.Low:
                    return ManufacturerLifecycleStatusId.Active;
                case LifecycleRiskLevel.Medium:
                    return ManufacturerLifecycleStatusId.Nrnd;
                case LifecycleRiskLevel.High:
                    return ManufacturerLifecycleStatusId.Discontinued;
                case LifecycleRiskLevel.NA:
                    return ManufacturerLifecycleStatusId.NA;
                default:
                    return ManufacturerLifecycleStatusId.NA;
            }
        }
    }
}
