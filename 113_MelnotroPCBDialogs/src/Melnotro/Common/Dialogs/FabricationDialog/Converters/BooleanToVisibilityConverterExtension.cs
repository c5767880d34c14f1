/*
 * Converts a bool to a WPF Visibility for bindings and can be used directly in XAML because
 * ProvideValue returns the converter itself. Invert swaps which value is visible. The parameter
 * "HiddenOnFalse" hides with Hidden instead of Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Melnotro.Common.Dialogs.FabricationDialog.Converters
{
    public class BooleanToVisibilityConverterExtension : MarkupExtension, IValueConverter
    {
        public bool Invert { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility hiddenState = Visibility.Collapsed;
            if (parameter is string && (string)parameter == "HiddenOnFalse")
            {
                hiddenState = Visibility.Hidden;
            }
            // A null value is treated as false. With Invert off it gives the hidden state, and
            // with Invert on it gives Visible.
            if (value == null)
            {
                return !Invert ? hiddenState : Visibility.Visible;
            }

            if ((bool)value)
            {
              return Invert ? hiddenState : Visibility.Visible;
            }
            else
            {
              return !Invert ? hiddenState : Visibility.Visible;
            }
        }

        /// <summary>
        /// Only Collapsed maps back to false, or to true when inverted. Hidden and Visible both map
        /// back to the opposite value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((Visibility)value == Visibility.Collapsed)
            {
              return Invert;
            }
            else
            {
              return !Invert;
            }
        }

    }
}
