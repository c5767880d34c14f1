using System.Windows;

namespace Melnotro.Controls.Wpf.Converters
{
    /// <summary>
    /// Base of the converters that end in a Visibility: true shows; false collapses, or hides when
    /// the converter parameter is Visibility.Hidden (or the text "Hidden").
    /// </summary>
    public abstract class VisibilityConverterBase
    {
        protected static Visibility ToVisibility(bool visible, object parameter)
        {
            if (visible)
                return Visibility.Visible;
            var hidden = parameter is Visibility v ? v == Visibility.Hidden
                : string.Equals(parameter as string, nameof(Visibility.Hidden), System.StringComparison.OrdinalIgnoreCase);
            return hidden ? Visibility.Hidden : Visibility.Collapsed;
        }
    }
}
