using System.Globalization;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.ValidateRules
{
    /// <summary>
    /// Validates that a numeric value is not below a specified minimum.
    /// </summary>
    class MinValueRule : ValidationRule
    {
        /// <summary>
        /// The minimum allowed value to compare the input against.
        /// </summary>
        public double MinValue { get; set; }

        /// <summary>
        /// The unit of measurement, used in the validation error message.
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Performs validation by parsing the input and checking if it meets the minimum threshold.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="cultureInfo">Culture-specific formatting information (unused).</param>
        /// <returns>A valid result if input is a number and meets the minimum, otherwise invalid with an error message.</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double dMinValue;
            // value must not be null, since ToString is called on it directly.
            string inputValue = value.ToString();
            // Parses with the current culture, not the cultureInfo argument. Empty or non-numeric
            // text fails here.
            if (double.TryParse(inputValue, out dMinValue))
            {
                // A value equal to MinValue passes. For example, MinValue 0.5 and Unit "mm" with
                // input 0.3 give "...: 0.5 mm".
                if (dMinValue < MinValue) return new ValidationResult(false, string.Format("Input value is smaller than the minimum value: {0} {1}",
                    MinValue, Unit));
            }
            else return new ValidationResult(false, "invalid input");

            return new ValidationResult(true, null);

        }
    }
}
