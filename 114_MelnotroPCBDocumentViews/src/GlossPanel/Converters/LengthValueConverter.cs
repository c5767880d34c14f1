/*
 * Turns integer board coordinates into text with a unit name and parses typed text back into
 * coordinates. It also serves as a validation rule. Convert takes three bound values: the
 * coordinate, a TUnit and an IValueConverter. It stores the last two in properties that later
 * parsing reuses, unless a Wrapper is set, which overrides both. Parsing maps empty text, or
 * "Auto" under the ZeroAsAuto parameter, to zero first.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Melnotro.PCB.DocumentViews.GlossPanel.Repositories;
using RT_PCB;

namespace Melnotro.PCB.DocumentViews.GlossPanel.Converters
{
    public partial class LengthValueConverter : ValidationRule, System.Windows.Data.IMultiValueConverter
    {
        protected const string AutoValue = "Auto";
        protected const string ParameterZeroAsEmpty = "ZeroAsEmpty";
        protected const string ParameterZeroAsAuto = "ZeroAsAuto";
        protected const string UndefinedValue = "N/A";
        protected TUnit CurrentUnitSystem { get; set; }
        protected IValueConverter Converter { get; set; }
        public Wrapper Wrapper { get; set; }


        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            object[] l;
            string message;
            // Validation passes no parameter, so "Auto" is not accepted here, while empty text
            // still becomes zero.
            var convertResult = TryConvertBack(value, null, out l, out message);
            return new ValidationResult(convertResult, message);
        }

        protected virtual bool TryConvertBack(object value, object parameter, out object[] result, out string errorMessage)
        {
            try
            {
                // Empty or null text becomes "0" whatever the parameter; "Auto" in any letter case
                // does so only with ZeroAsAuto.
                if (System.Object.Equals(parameter, ParameterZeroAsAuto) && string.Equals(value as string, AutoValue, System.StringComparison.OrdinalIgnoreCase) ||
                    System.Object.Equals(parameter, ParameterZeroAsAuto) && string.IsNullOrEmpty(value?.ToString()) ||
                    string.IsNullOrEmpty(value?.ToString()))
                    value = 0.ToString();
                // Only the first source gets the parsed coordinate; Binding.DoNothing leaves the
                // second untouched.
                result = new[] { ConvertBackImpl(value), System.Windows.Data.Binding.DoNothing };
                errorMessage = null;
                return true;
            }
            catch (Exception ex)
            {
                // On any parse error both slots are UnsetValue and the exception text becomes the
                // validation message.
                result = new[] { DependencyProperty.UnsetValue, DependencyProperty.UnsetValue };
                errorMessage = ex.Message;
                return false;
            }
        }

        public virtual object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Exactly three bound values are required; any UnsetValue among them yields
            // UnsetValue, so display waits until all are available.
            if (values.Length != 3)
                throw new Exception("LengthConverter used incorrectly");
            // check that value is not 'unset'
            if (values[0] == DependencyProperty.UnsetValue)
                return DependencyProperty.UnsetValue;
            // check that measurement unit index is not 'unset'
            if (values[1] == DependencyProperty.UnsetValue)
                return DependencyProperty.UnsetValue;
            // check that converter is not 'unset'
            if (values[2] == DependencyProperty.UnsetValue)
                return DependencyProperty.UnsetValue;

            if (values[1] is not TUnit)
                throw new Exception("LengthConverter used incorrectly");

            // check if we have to return zero as empty string
            if (System.Object.Equals(parameter, ParameterZeroAsEmpty) && System.Object.Equals(values[0], 0))
                return string.Empty;
            // check if we have to return zero as 'Auto'
            if (System.Object.Equals(parameter, ParameterZeroAsAuto) && System.Object.Equals(values[0], 0))
                return AutoValue;

            return GetCurrentValue(values);
        }

        protected virtual string GetCurrentValue(object[] values)
        {
            // Stored here so that a later ConvertBack parses with the same unit and converter as
            // the displayed text.
            CurrentUnitSystem = (TUnit)values[1];
            Converter = (IValueConverter)values[2];
            // The unit name is appended with no space, e.g. "0.254" followed by the name for the
            // current unit.
            return $"{ConvertImpl(values[0])}{Converter.GetMeasurementUnitName(CurrentUnitSystem)}";
        }

        public virtual object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            object[] result;
            string message;
            var convertResult = TryConvertBack(value, parameter, out result, out message);

            if (convertResult)
                return result;

            throw new Exception(message);
        }
        protected virtual object ConvertImpl(object value)
        {
            if (value == DependencyProperty.UnsetValue)
                return DependencyProperty.UnsetValue;
            // When present, the Wrapper's converter and units replace those taken from the bound
            // values.
            if (Wrapper != null)
            {
                Converter = Wrapper.Converter;
                CurrentUnitSystem = Wrapper.Units;
            }

            // Longs outside the int range make Convert.ToInt32 throw an OverflowException.
            var val = System.Convert.ToInt32(value);
            // An int or long exactly equal to int.MaxValue is shown as "N/A" instead of a length.
            if (value is int && val == int.MaxValue || value is long && val == int.MaxValue)
                return UndefinedValue;
            // Metric units use CoordToMMs and any other unit uses CoordToMils; invariant culture
            // keeps the decimal point a dot.
            return (CurrentUnitSystem == TUnit.eMetric
                    ? Converter.CoordToMMs(val)
                    : (double)Converter.CoordToMils(val)).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        protected virtual object ConvertBackImpl(object value)
        {
            var val = value as string;
            if (string.IsNullOrEmpty(val))
                throw new System.FormatException("The input value cannot be empty");

            if (Wrapper != null)
            {
                Converter = Wrapper.Converter;
                CurrentUnitSystem = Wrapper.Units;
            }

            if (!string.IsNullOrEmpty(val))
            {
                // Commas become dots, so "0,5" parses as 0.5 under invariant culture.
                val = val.Replace(",", ".");
                var unit = CurrentUnitSystem;
                var valString = val;
                // When this returns false, the whole text is parsed as a number in the current
                // unit.
                if (!ParseValueFromString(val, ref unit, ref valString))
                {
                    valString = val;
                    unit = CurrentUnitSystem;
                }

                // If the number does not parse, control falls through to the final
                // FormatException.
                if (double.TryParse(valString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var result))
                    try
                    {
                        // A unit from the text wins over the current one: with metric current and
                        // a mils unit parsed, MilsToCoord is used.
                        if (CurrentUnitSystem != unit)
                            return unit == TUnit.eMils ? Converter.MilsToCoord(result) : Converter.MMsToCoord(result);
                        return CurrentUnitSystem == TUnit.eMetric ? Converter.MMsToCoord(result) : Converter.MilsToCoord(result);
                    }
                    catch
                    {
                        // Any converter error is reported as this generic format error.
                        throw new System.FormatException("The input value is invalid");
                    }
            }
            throw new System.FormatException("The input value is invalid");
        }
    }

    /// <summary>
    /// Dependency object that can supply units and a coordinate converter from XAML.
    /// LengthValueConverter prefers these over its bound values.
    /// </summary>
    public class Wrapper : DependencyObject
    {
        /// <summary>
        /// Defaults to eMetric until set.
        /// </summary>
        public static readonly DependencyProperty UnitsProperty = DependencyProperty.Register("Units",
                    typeof(TUnit), typeof(Wrapper), new PropertyMetadata(TUnit.eMetric));
        public static readonly DependencyProperty ConverterProperty = DependencyProperty.Register("Converter",
            typeof(IValueConverter), typeof(Wrapper), new PropertyMetadata(null));

        public static readonly DependencyProperty IsDiffPairProperty = DependencyProperty.Register("IsDiffPair",
            typeof(bool), typeof(Wrapper), new PropertyMetadata(false));

        public bool IsDiffPair
        {
            get => (bool)GetValue(IsDiffPairProperty);
            set => SetValue(IsDiffPairProperty, value);
        }

        public IValueConverter Converter
        {
            get => (IValueConverter)GetValue(ConverterProperty);
            set => SetValue(ConverterProperty, value);
        }

        public TUnit Units
        {
            get => (TUnit)GetValue(UnitsProperty);
            set => SetValue(UnitsProperty, value);
        }
    }
}
