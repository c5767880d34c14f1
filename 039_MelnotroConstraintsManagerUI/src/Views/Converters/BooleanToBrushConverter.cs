/*
 * Maps a bool to one of two brushes set in XAML. The converter derives from FrameworkElement so
 * that TrueBrush and FalseBrush can be dependency properties, which can be targets of bindings and
 * resource references rather than fixed values.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    public class BooleanToBrushConverter : FrameworkElement, IValueConverter
    {
        public Brush TrueBrush
        {
            get { return (Brush)GetValue(TrueBrushProperty); }
            set { SetValue(TrueBrushProperty, value); }
        }

        public Brush FalseBrush
        {
            get { return (Brush)GetValue(FalseBrushProperty); }
            set { SetValue(FalseBrushProperty, value); }
        }

        /// <summary>
        /// Both brushes default to null, so a bool input yields null until the matching brush has
        /// been set.
        /// </summary>
        public static readonly DependencyProperty TrueBrushProperty =
            DependencyProperty.Register("TrueBrush",
                typeof(Brush),
                typeof(BooleanToBrushConverter),
                new PropertyMetadata(null));

        public static readonly DependencyProperty FalseBrushProperty =
            DependencyProperty.Register("FalseBrush",
                typeof(Brush),
                typeof(BooleanToBrushConverter),
                new PropertyMetadata(null));

        /// <summary>
        /// A true value returns TrueBrush and a false value returns FalseBrush. Non-bool values,
        /// including null, are passed through unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool boolValue ? boolValue ? TrueBrush : FalseBrush : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returning UnsetValue tells the binding that no value was produced, so nothing is
            // written back to the source.
            return DependencyProperty.UnsetValue;
        }
    }


}
