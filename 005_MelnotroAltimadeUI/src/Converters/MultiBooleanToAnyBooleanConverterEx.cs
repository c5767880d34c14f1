using System;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.Altimade.UI.Converters
{
    /// <summary>
    /// This class is basically an exact copy of the MultiBooleanToAnyBooleanConverter class from 
    /// Controls.Wpf assembly, but with a fixed ConvertBack() method that works with multiple binding target properties.
    /// </summary>
    public class MultiBooleanToAnyBooleanConverterEx : IMultiValueConverter
    {
        #region IMultiValueConverter

        /// <summary>
        /// Only a boxed true counts. Non-bool inputs such as DependencyProperty.UnsetValue count as
        /// false, and an empty array gives false.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            foreach (object value in values)
            {
                if ((value is bool) && (bool)value)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pushes the same bool back to every source, one per target type: false with three
        /// bindings gives false, false, false. A non-bool value yields a single UnsetValue.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                var booleanValue = (bool)value;
                int numTargetBindings = targetTypes.Length;

                var resultArray = new System.Collections.Generic.List<object>();
                for (int i = 0; i < numTargetBindings; ++i)
                {
                    resultArray.Add(booleanValue);
                }

                return resultArray.ToArray();
            }
            return new object[] { DependencyProperty.UnsetValue };
        }

        #endregion
    }
}
