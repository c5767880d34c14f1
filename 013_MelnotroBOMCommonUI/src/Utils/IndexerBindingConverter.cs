/*
 * A value converter that turns an incoming string key into a Binding on the indexer path [key]. It
 * is usable inline in XAML as a markup extension.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Melnotro.BOM.Common.UI.Utils
{
    public class IndexerBindingConverter : MarkupExtension, IValueConverter
    {
        public static string EscapeParameter(string parameter)
        {
            // Each comma and square bracket is given a "^" prefix so that the key cannot break the
            // indexer path syntax.
            return parameter.ReplaceEx(s => "^" + s, ",", "[", "]");
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            // The converter parameter is ignored. The bound value itself is the key, and a
            // non-string value makes the cast throw.
            string escapedParameter = EscapeParameter((string)value);
            
            return new Binding($"[{escapedParameter}]");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning the instance itself lets XAML use the converter inline without declaring a
            // resource.
            return this;
        }
    }
}
