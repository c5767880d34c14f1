/*
 * Adds a plain bool twin, IsCheckedActual, to a toggle button's nullable IsChecked. Any IsChecked
 * change copies into the twin, and a null state becomes false. Writing the twin copies it back
 * only while the button is enabled, so a disabled button keeps its checked state. The round trip
 * ends because writing the value a property already has raises no further change callback. For
 * example, setting the twin to true calls IsChecked = true, which sets the twin to true again and
 * stops.
 */
using System.Collections.Generic;
using System.Windows;

namespace Melnotro.Edp.Search.Common.View.Controls
{
    public class PopupToggleButton : Melnotro.Controls.Wpf.ToggleButton
    {
        public static readonly DependencyProperty IsCheckedActualProperty;

        static PopupToggleButton()
        {
            IsCheckedActualProperty = DependencyProperty.Register(nameof(IsCheckedActual), typeof(bool), typeof(PopupToggleButton), 
                new PropertyMetadata((object)false, new PropertyChangedCallback(PopupToggleButton.IsCheckedActualChanged)));
            Melnotro.Controls.Wpf.ToggleButton.IsCheckedProperty.OverrideMetadata(typeof(PopupToggleButton), 
                new FrameworkPropertyMetadata(new PropertyChangedCallback(PopupToggleButton.IsCheckedChanged)));
        }

        private static void IsCheckedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            PopupToggleButton targetObject = (PopupToggleButton)dependencyObject;
            targetObject.IsCheckedActual = targetObject.IsChecked.GetValueOrDefault();
        }

        private static void IsCheckedActualChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            PopupToggleButton targetObject = (PopupToggleButton)dependencyObject;
            if (targetObject.IsEnabled)
                targetObject.IsChecked = targetObject.IsCheckedActual;
        }


        public bool IsCheckedActual
        {
            get => (bool)GetValue(IsCheckedActualProperty);
            set => SetValue(IsCheckedActualProperty, value);
        }
    }
}
