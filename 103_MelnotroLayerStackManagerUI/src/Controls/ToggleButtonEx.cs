/*
 * A toggle button that, when PreventUnchecking is true, ignores a toggle while it is checked, so a
 * click can check it but cannot uncheck it. A null IsChecked counts as unchecked, and assigning
 * IsChecked directly bypasses OnToggle.
 */
using System.Windows;

namespace Melnotro.LayerStackManager.UI.Controls;

public class ToggleButtonEx : Melnotro.Controls.Wpf.ToggleButton
{
    public static readonly DependencyProperty PreventUncheckingProperty =
        DependencyProperty.Register(nameof(PreventUnchecking), typeof(bool), typeof(ToggleButtonEx),
            new PropertyMetadata(false));

    public bool PreventUnchecking
    {
        get { return (bool)GetValue(PreventUncheckingProperty); }
        set { SetValue(PreventUncheckingProperty, value); }
    }

    protected override void OnToggle()
    {
        if (!PreventUnchecking || !IsChecked.GetValueOrDefault())
            base.OnToggle();
    }
}
