using System.Windows;
using System.Windows.Media;

namespace Melnotro.Controls.Wpf.Helpers
{
    /// <summary>Reads the application's theme resources (brushes, colours, sizes) by key from code.</summary>
    public static class ResourceHelper
    {
        /// <summary>The brush under <paramref name="key"/>; a transparent brush when the application has none.</summary>
        public static SolidColorBrush GetSolidBrushByKey(string key)
        {
            return Application.Current?.TryFindResource(key) as SolidColorBrush ?? Brushes.Transparent;
        }

        /// <summary>The resource under <paramref name="key"/> as <typeparamref name="T"/>; the default of T when absent or of another type.</summary>
        public static T GetResourceByKey<T>(string key)
        {
            return Application.Current?.TryFindResource(key) is T value ? value : default(T);
        }
    }
}
