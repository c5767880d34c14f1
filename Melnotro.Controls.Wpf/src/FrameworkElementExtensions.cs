using System.Windows;

namespace Melnotro.Controls.Wpf
{
    /// <summary>The size an element (a window) is laid out at; before its first layout, the size it asks for.</summary>
    public static class FrameworkElementExtensions
    {
        public static Size GetActualSize(this FrameworkElement element)
        {
            if (element.ActualWidth > 0 && element.ActualHeight > 0)
            {
                return new Size(element.ActualWidth, element.ActualHeight);
            }

            element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return element.DesiredSize;
        }
    }
}
