/*
 * Scroll viewer that overrides IsEnabled metadata for its own type, keeping the default of true
 * and registering a change callback with an empty body and a coercion that returns the incoming
 * value.
 */
using System.Windows;
using Melnotro.Controls.Wpf;

namespace ConstraintsManager.UI.Controls.ScrollViewers
{
    public class ScrollViewerEx : ScrollViewer
    {
        static ScrollViewerEx()
        {
            IsEnabledProperty.OverrideMetadata(typeof(ScrollViewerEx), new UIPropertyMetadata(true,
                IsEnabledPropertyChanged, CoerceIsEnabled));
        }

        private static void IsEnabledPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {

        }

        private static object CoerceIsEnabled(DependencyObject source, object value)
        {
            return value;
        }
    }
}
