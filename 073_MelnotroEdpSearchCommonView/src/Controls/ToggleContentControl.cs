using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Edp.Search.Common.View.Controls
{
    /// <summary>
    /// A panel of the searchers view (categories, filters, details) whose content can be shown or
    /// collapsed; DefaultSize is its width while it has not been measured.
    /// </summary>
    public class ToggleContentControl : ContentControl
    {
        public static readonly DependencyProperty DefaultSizeProperty =
            DependencyProperty.Register(nameof(DefaultSize), typeof(double), typeof(ToggleContentControl), new PropertyMetadata(double.NaN));

        public double DefaultSize
        {
            get => (double)GetValue(DefaultSizeProperty);
            set => SetValue(DefaultSizeProperty, value);
        }
    }
}
