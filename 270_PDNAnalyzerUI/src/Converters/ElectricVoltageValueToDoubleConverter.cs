/*
 * Exposes the numeric part of a voltage value to a binding and rebuilds the voltage on the way
 * back with the unit seen in the last Convert. Non-voltage input gives 0, and ConvertBack casts to
 * double, so it expects a boxed double.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melnotro.Data.Dimensional;

namespace PDNAnalyzer.UI.Converters
{
    public class ElectricVoltageValueToDoubleConverter : IValueConverter
    {
        private ElectricVoltageUnit electricVoltageUnit;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ElectricVoltageValue electricVoltage)
            {
                this.electricVoltageUnit = electricVoltage.Unit;
                return electricVoltage.Value;
            }
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                return new ElectricVoltageValue((double)value, this.electricVoltageUnit);
            }
            return null;    
        }

    }
}
