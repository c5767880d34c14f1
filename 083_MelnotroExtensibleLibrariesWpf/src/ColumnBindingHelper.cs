/*
 * Registers two attached properties that store a value converter and its parameter on a grid
 * column, with the usual static Get and Set pairs. Both default to null, so a column with no
 * converter set reads null.
 */
using System.Windows;
using System.Windows.Data;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>The converter (and its parameter) a grid column shows its values through, set on the column.</summary>
    public static class ColumnBindingHelper
    {
        public static readonly DependencyProperty ConverterProperty =
            DependencyProperty.RegisterAttached("Converter", typeof(IValueConverter), typeof(ColumnBindingHelper), new PropertyMetadata(null));

        public static readonly DependencyProperty ConverterParameterProperty =
            DependencyProperty.RegisterAttached("ConverterParameter", typeof(object), typeof(ColumnBindingHelper), new PropertyMetadata(null));

        /// <summary>
        /// The cast holds because the registration types the property as IValueConverter.
        /// </summary>
        public static IValueConverter GetConverter(DependencyObject column) => (IValueConverter)column.GetValue(ConverterProperty);

        public static void SetConverter(DependencyObject column, IValueConverter value) => column.SetValue(ConverterProperty, value);

        /// <summary>
        /// The parameter is typed object, so it can hold any value, including null.
        /// </summary>
        public static object GetConverterParameter(DependencyObject column) => column.GetValue(ConverterParameterProperty);

        public static void SetConverterParameter(DependencyObject column, object value) => column.SetValue(ConverterParameterProperty, value);
    }
}
