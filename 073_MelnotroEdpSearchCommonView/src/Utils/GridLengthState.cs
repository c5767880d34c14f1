using System.Windows;

namespace Melnotro.Edp.Search.Common.View.Utils
{
    /// <summary>
    /// The grid length last set on an element (a splitter's row), kept as an attached property so
    /// an expander that opens again gets it back; Auto until set.
    /// </summary>
    public static class GridLengthState
    {
        public static readonly DependencyProperty LengthProperty =
            DependencyProperty.RegisterAttached("Length", typeof(GridLength), typeof(GridLengthState), new PropertyMetadata(GridLength.Auto));

        public static GridLength GetLength(DependencyObject element) => (GridLength)element.GetValue(LengthProperty);

        public static void SetLength(DependencyObject element, GridLength value) => element.SetValue(LengthProperty, value);
    }
}
