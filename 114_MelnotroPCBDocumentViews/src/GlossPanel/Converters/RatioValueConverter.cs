/*
 * Displays a double ratio as text ending in "x" and parses such text back to a non-negative
 * double. The same parsing also serves as a validation rule.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.PCB.DocumentViews.GlossPanel.Converters
{
    public class RatioValueConverter : ValidationRule, System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double)
            {
                var dVal = (double)value;
                // Zero, or a magnitude below double.Epsilon, shows as "0x" instead of a tiny
                // formatted number.
                if (Math.Abs(dVal) < double.Epsilon)
                    return "0x";
                // Rounds to three decimals, then swaps any comma for a dot: 1.23456 becomes
                // "1.235x".
                return Math.Round(dVal, 3).ToString().Replace(',', '.') + "x";
            }
            // A value that is not a double shows as "0x".
            return "0x";
        }

        /// <summary>
        /// Unlike Validate, this throws a FormatException on bad input.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertBackImpl(value);
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string message;
            var convertResult = TryConvertBack(value, out message);
            return new ValidationResult(convertResult, message);
        }

        private bool TryConvertBack(object value, out string errorMessage)
        {
            try
            {
                ConvertBackImpl(value);
                errorMessage = null;
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        private object ConvertBackImpl(object value)
        {
            var val = value as string;
            if (string.IsNullOrEmpty(val))
                throw new System.FormatException("The input value cannot be empty");

            if (!string.IsNullOrEmpty(val))
            {
                // Commas become dots and every "x" is removed, so "1,5x" becomes "1.5".
                val = val.Replace(",", ".")?.Replace("x", string.Empty);
                if (double.TryParse(val, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out double result))
                {
                    // Zero passes; only values below zero are rejected.
                    if (result < 0)
                        throw new System.FormatException("The input value can not be negative");
                    return result;
                }
            }
            throw new System.FormatException("The input value is invalid");
        }
    }
}
