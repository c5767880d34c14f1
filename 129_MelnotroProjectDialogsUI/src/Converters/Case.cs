/*
 * One entry of SwitchConverter. Value is a dependency property, so it can be bound, while Selector
 * is a plain property compared with Equals against the converted input.
 */
using System.Windows;

namespace Melnotro.ProjectDialogs.UI.Converters;

public class Case : DependencyObject
{
    public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register("Value", typeof(object), typeof(Case));

    public object Value
    {
        get { return GetValue(ValueProperty); }
        set { SetValue(ValueProperty, value); }
    }

    // Non-DP
    public object Selector { get; set; }
}
