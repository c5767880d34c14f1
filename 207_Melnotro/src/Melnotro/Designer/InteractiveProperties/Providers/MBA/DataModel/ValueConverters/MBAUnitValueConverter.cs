/*
 * Converts between stored integer lengths and the text shown and typed in the panel, in the metric
 * or imperial system passed as the parameter. Convert scales and rounds the stored value and
 * appends the unit name, showing "N/A" for the int.MaxValue marker. ConvertBack reverses this: N/A
 * synonyms map to the marker, arithmetic is evaluated, text holding "!" is deferred to
 * MBAUnitValuePostConverter, and plain numbers become internal units.
 */
using System;
using Melnotro.Designer.InteractiveProperties.Common;
using Melnotro.Designer.InteractiveProperties.Common.Implementation.Converters;
using System.Collections.Generic;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Contracts.Common;
using Melnotro.Designer.InteractiveProperties.DataModel.Implementation.Helpers;
using System.Windows;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel.ValueConverters
{
    public class MBAUnitValueConverter : IPresenterValueConverter
    {
        /// <summary>
        /// Compared ignoring case, so "n/a", "NA" and "N/A" all mean no value.
        /// </summary>
        private readonly HashSet<string> synonymsNa = new(new[]{"N/A", "na"}, StringComparer.OrdinalIgnoreCase);
        private const string ExpressionSymbol = "!";

        public object Convert(object value, object parameter)
        {
            if (!(parameter is MeasurementSystem))
                throw new Exception("MBAUnitValueConverter used incorrectly");
            
            if(value == DependencyProperty.UnsetValue)
                return DependencyProperty.UnsetValue;
            
            MeasurementSystem measurementSystem = (MeasurementSystem)parameter;
            long? internalValue = new long?(System.Convert.ToInt64(value));
            // int.MaxValue marks no value; ConvertBack stores the same marker for N/A input.
            long noValueMarker = int.MaxValue;
            if (internalValue.GetValueOrDefault() == noValueMarker & internalValue.HasValue)
                return "N/A";
            // Metric keeps 3 decimals and imperial 2; the matching "0.###" or "0.##" format drops
            // trailing zeros, so a metric 1.500 shows as "1.5" plus the unit name.
            int decimals = measurementSystem == MeasurementSystem.Metric ? 3 : 2;
            decimal? valueInUnits = Converter.InternalToMeasurementSystem(internalValue, measurementSystem);
            decimal d = System.Math.Round(valueInUnits.Value, decimals);
            string measurementUnitName = Converter.GetMeasurementUnitName(measurementSystem);
            IFormatProvider invariantCulture = System.Globalization.CultureInfo.InvariantCulture;
            string format = measurementSystem == MeasurementSystem.Metric ? "0.###" : "0.##";
            var formattedD = d.ToString(format, invariantCulture);
            return $"{formattedD}{measurementUnitName}";
        }

        public object ConvertBack(object value, object parameter)
        {
            if (!(parameter is MeasurementSystem))
                throw new Exception("MBAUnitValueConverter used incorrectly");

            var measurementSystem =  (MeasurementSystem)parameter;
            string inputValue = value as string;
            if (string.IsNullOrEmpty(inputValue))
                throw new FormatException("The input value cannot be empty");

            if (synonymsNa.Contains(inputValue))
                return new SmartNumericValue<int>(int.MaxValue);

            if (!string.IsNullOrEmpty(inputValue))
            {
                // Commas become dots, so "1,5" reads as 1.5; a comma is never a thousands
                // separator here.
                inputValue = inputValue.Replace(",", ".");

                string expression = inputValue;
                // The text is passed through the unit conversion and evaluated; if that gives a
                // number, its invariant text replaces the input, otherwise the input is kept.
                var result = MathStringEvaluator.Evaluate(ValueToActualValueMeasurementConverter.Convert(inputValue, measurementSystem));
                if (result.HasValue)
                    expression = result.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

                // Text containing "!" is not parsed here but kept as an expression paired with a
                // post converter for the current measurement system.
                if (expression.Contains(ExpressionSymbol))
                    return new SmartNumericValue<int>(expression, new MBAUnitValuePostConverter(measurementSystem));
                if (string.IsNullOrEmpty(expression))
                    return new SmartNumericValue<int>();

                decimal d;
                // A plain number is converted from display units to internal units and cast to
                // int.
                if (decimal.TryParse(expression, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d))
                    return new SmartNumericValue<int>((int)Converter.MeasurementSystemToInternal(d, measurementSystem));
            }

            // Input that none of the cases above could read is rejected.
            throw new Exception("The input value is invalid");
        }
    }
}
