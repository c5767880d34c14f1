/*
 * Converts a PCB coordinate to display text and back, and validates typed text; one object acts as
 * both the multi-value converter and the validation rule. Convert takes the display unit and the
 * coordinate, formats the value in mils or millimetres, and keeps the unit in a field. ConvertBack
 * and Validate parse using that stored unit, so a Convert call has to come first for parsing to
 * start from the board's unit.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using EDP;
using PCB;

namespace PatternsGen
{
    public class PcbUnitConvertor : ValidationRule, IMultiValueConverter
    {
        private TUnit displayUnit;

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings must supply exactly two values, the unit and then the coordinate; a wrong
            // count or a non-TUnit first value throws.
            if (values.Length != 2)
            {
                throw new Exception("UnitConvertor used incorrectly");
            }

            // An unset input gives UnsetValue, so the binding falls back instead of showing a
            // value.
            if (values[0] == DependencyProperty.UnsetValue)
            {
                return DependencyProperty.UnsetValue;
            }

            if (values[1] == DependencyProperty.UnsetValue)
            {
                return DependencyProperty.UnsetValue;
            }

            if (!(values[0] is TUnit))
            {
                throw new Exception("UnitConvertor used incorrectly");
            }

            this.displayUnit = (TUnit)values[0];
            int value = (int)values[1];

            // Any unit other than eMetric, eImperial included, is formatted in mils.
            if (this.displayUnit != TUnit.eMetric)
            {
                return Utils.CoordToMilStr(value);
            }
            else
            {
                return Utils.CoordToMMStr(value);
            }
        }

        private int ConvertUnit(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new FormatException("The input value cannot be empty");
            }

            // displayUnit is passed by ref, so the parse call can both read and change the unit
            // kept for later conversions.
            Utils.StringToCoordUnit(value, out var coord, ref this.displayUnit);

            // Negative coordinates are rejected with a FormatException.
            if (coord < 0)
            {
                throw new FormatException("The input value is invalid");
            }

            return coord;
        }

        private bool TryConvert(string value, out string message)
        {
            try
            {
                this.ConvertUnit(value);
                message = null;
                return true;
            }
            catch (Exception e)
            {
                message = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Only the coordinate source is written; the unit source gets DoNothing. Empty, negative
        /// or unparsable text throws from here.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return
            [
                Binding.DoNothing,
                this.ConvertUnit(value as string)
            ];
        }

        /// <summary>
        /// Runs the same parse as ConvertBack and uses its exception message as the error text;
        /// non-string input becomes null and fails as empty.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return new ValidationResult(this.TryConvert(value as string, out var message), message);
        }
    }
}
