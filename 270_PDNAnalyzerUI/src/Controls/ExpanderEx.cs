/*
 * Adds an object-typed AdditionalHeaderContent dependency property to the Expander, with no change
 * callback, so templates, styles and bindings can supply extra header content.
 */
using System.Windows;
using Melnotro.Controls.Wpf;

namespace PDNAnalyzer.UI.Controls;

public class ExpanderEx : Expander
{
    public static readonly DependencyProperty AdditionalHeaderContentProperty =
            DependencyProperty.Register(nameof(AdditionalHeaderContent), typeof(object), typeof(ExpanderEx), new PropertyMetadata());

    public object AdditionalHeaderContent
    {
        get => GetValue(AdditionalHeaderContentProperty);
        set => SetValue(AdditionalHeaderContentProperty, value);
    }
}
