using System.Windows;
using System.Windows.Controls;

namespace VaultExplorer.Common.Wpf.Controls
{
    /// <summary>
    /// The panel of an aspect that is either empty or filled: it shows its heading (as its content, with
    /// the heading's visibility) and goes to the visual state named by the aspect's state.
    /// </summary>
    public class AspectStateEmptyOrFilledPanel : ContentControl
    {
        public static readonly DependencyProperty HeadingProperty = DependencyProperty.Register(
            nameof(Heading), typeof(object), typeof(AspectStateEmptyOrFilledPanel),
            new PropertyMetadata(null, (d, e) => ((AspectStateEmptyOrFilledPanel)d).Content = e.NewValue));

        public static readonly DependencyProperty VisibilityHeadingProperty = DependencyProperty.Register(
            nameof(VisibilityHeading), typeof(Visibility), typeof(AspectStateEmptyOrFilledPanel),
            new PropertyMetadata(Visibility.Visible, (d, e) => ((AspectStateEmptyOrFilledPanel)d).Visibility = (Visibility)e.NewValue));

        public static readonly DependencyProperty VisualStateProperty = DependencyProperty.Register(
            nameof(VisualState), typeof(object), typeof(AspectStateEmptyOrFilledPanel),
            new PropertyMetadata(null, (d, e) => VisualStateManager.GoToState((FrameworkElement)d, e.NewValue?.ToString() ?? string.Empty, true)));

        public object Heading
        {
            get => GetValue(HeadingProperty);
            set => SetValue(HeadingProperty, value);
        }

        public Visibility VisibilityHeading
        {
            get => (Visibility)GetValue(VisibilityHeadingProperty);
            set => SetValue(VisibilityHeadingProperty, value);
        }

        public object VisualState
        {
            get => GetValue(VisualStateProperty);
            set => SetValue(VisualStateProperty, value);
        }
    }
}
