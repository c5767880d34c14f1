/*
 * Adds an object-typed TopItemsPanelContent dependency property to the ComboBox, with no change
 * callback, so templates, styles and bindings can supply extra content.
 */
using System.Windows;
using Melnotro.Controls.Wpf;

namespace PDNAnalyzer.UI.Controls;

public class ComboBoxEx : ComboBox
{
    public static readonly DependencyProperty TopItemsPanelContentProperty =
            DependencyProperty.Register(nameof(TopItemsPanelContent), typeof(object), typeof(ComboBoxEx), new PropertyMetadata());

    public object TopItemsPanelContent
    {
        get => GetValue(TopItemsPanelContentProperty);
        set => SetValue(TopItemsPanelContentProperty, value);
    }
}
