using System.Windows.Media;
using Melnotro.Controls.Wpf.Themes;

namespace Melnotro.Controls.Wpf.Resources
{
    /// <summary>
    /// The current theme's colours and brushes by name, read on each access so they follow a theme
    /// change. A brush may be given as a brush or as a colour under its name; what the theme lacks
    /// reads as transparent.
    /// </summary>
    public static class DynamicResource
    {
        public static Color TextColor => GetColor(nameof(TextColor));
        public static Color PanelBackgroundColor => GetColor(nameof(PanelBackgroundColor));
        public static Color ErrorColor => GetColor(nameof(ErrorColor));
        public static Color WarningColor => GetColor(nameof(WarningColor));
        public static Color SupplyChainGreenColor => GetColor(nameof(SupplyChainGreenColor));
        public static Color ContentPanelBorderColor => GetColor(nameof(ContentPanelBorderColor));

        public static Brush ErrorBrush => GetBrush(nameof(ErrorBrush));
        public static Brush WarningBrush => GetBrush(nameof(WarningBrush));
        public static Brush InactiveIconBrush => GetBrush(nameof(InactiveIconBrush));

        private static Color GetColor(string key)
        {
            switch (ThemeManager.FindResource(key))
            {
                case Color color: return color;
                case SolidColorBrush brush: return brush.Color;
                default: return Colors.Transparent;
            }
        }

        private static Brush GetBrush(string key)
        {
            switch (ThemeManager.FindResource(key))
            {
                case Brush brush: return brush;
                case Color color: return new SolidColorBrush(color);
                default: return Brushes.Transparent;
            }
        }
    }
}
