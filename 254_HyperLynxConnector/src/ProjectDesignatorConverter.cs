/*
 * Two WPF value converters turn a component object into display text by passing its Value to
 * Commands.ConvertValue, one with "R" and one with the component's own Type. Strings, null, and
 * objects with a null Type or Value fall back to plain text. Returning itself from ProvideValue
 * lets XAML use each converter inline as a markup extension.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace HyperLynxConnector
{
    public class ResistanceComponentConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            dynamic component = value;
            // The string check comes first, so a string never reaches the runtime lookup of Type
            // and Value.
            if (value != null && !(value is string) && component.Type != null && component.Value != null)
                return Commands.ConvertValue("R", component.Value);
            // Null gives empty text; otherwise "μ" becomes "u" and 'k' becomes 'K', so "4.7k"
            // shows as "4.7K".
            return value == null ? "" : value.ToString().Replace("μ", "u").Replace('k', 'K');
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Edited text goes back unchanged.
            return value;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    public class ValueComponentConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            dynamic component = value;
            if (value != null && !(value is string) && component.Type != null && component.Value != null)
                return Commands.ConvertValue(component.Type, component.Value);
            return value == null ? "" : value.ToString().Replace("μ", "u").Replace('k', 'K');
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
