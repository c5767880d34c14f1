using System.Windows;

namespace Melnotro.Data.Dimensional.Wpf
{
    /// <summary>
    /// The display preferences of a window or control, inherited by everything inside it, so a
    /// dialog shows values in the units of the screen that opened it.
    /// </summary>
    public static class UIDimPreferences
    {
        public static readonly DependencyProperty DimPreferencesProperty = DependencyProperty.RegisterAttached(
            "DimPreferences", typeof(IDimPreferences), typeof(UIDimPreferences),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static void SetDimPreferences(DependencyObject element, IDimPreferences value)
        {
            element.SetValue(DimPreferencesProperty, value);
        }

        public static IDimPreferences GetDimPreferences(DependencyObject element)
        {
            return (IDimPreferences)element.GetValue(DimPreferencesProperty);
        }
    }
}
