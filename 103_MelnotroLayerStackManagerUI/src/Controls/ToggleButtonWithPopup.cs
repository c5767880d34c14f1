/*
 * A toggle button, inheriting the unchecking guard, whose template can hold a button that opens
 * and closes a popup next to it. OnApplyTemplate looks up both named parts, attaches the click
 * handler and keeps references to them. Clicking the part toggles the popup, while Escape and
 * Close only close it. If either part is missing from the template, the related actions do
 * nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Button = System.Windows.Controls.Button;

namespace Melnotro.LayerStackManager.UI.Controls;

[TemplatePart(Name = PartPopupButton, Type = typeof(Button))]
[TemplatePart(Name = PartPopup, Type = typeof(Popup))]
public class ToggleButtonWithPopup : ToggleButtonEx
{
    public const string PartPopupButton = "PART_PopupButton";
    public const string PartPopup = "PART_Popup";

    /// <summary>
    /// Content shown inside the popup, rendered through PopupContentTemplate by the control
    /// template. Both default to null.
    /// </summary>
    public static readonly DependencyProperty PopupContentProperty =
        DependencyProperty.Register(nameof(PopupContent), typeof(object), typeof(ToggleButtonWithPopup),
            new PropertyMetadata((PropertyChangedCallback)null));

    public static readonly DependencyProperty PopupContentTemplateProperty =
        DependencyProperty.Register(nameof(PopupContentTemplate), typeof(DataTemplate), typeof(ToggleButtonWithPopup),
            new PropertyMetadata((PropertyChangedCallback)null));

    static ToggleButtonWithPopup()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(ToggleButtonWithPopup),
            new FrameworkPropertyMetadata(typeof(ToggleButtonWithPopup)));
    }

    private Button? popupButton = null;
    private Popup? popup = null;

    public object? PopupContent
    {
        get => GetValue(PopupContentProperty);
        set => SetValue(PopupContentProperty, value);
    }

    public DataTemplate? PopupContentTemplate
    {
        get => (DataTemplate)GetValue(PopupContentTemplateProperty);
        set => SetValue(PopupContentTemplateProperty, value);
    }

    public void Close()
    {
        // Does nothing when the template has no PART_Popup or has not been applied yet.
        if (popup != null)
            popup.IsOpen = false;
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        popupButton = GetTemplateChild(PartPopupButton) as Button;
        if (popupButton != null)
        {
            popupButton.Click += PopupButton_Click;
        }

        // Looked up after the button, but the click handler reads the field only when clicked, so
        // the order of these lookups has no effect.
        popup = GetTemplateChild(PartPopup) as Popup;
    }

    private void PopupButton_Click(object sender, RoutedEventArgs e)
    {
        if (popup != null)
            popup.IsOpen = !popup.IsOpen;
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        // Runs after the base handling. Escape only closes an open popup and does not change the
        // checked state.
        if (e.Key == Key.Escape && popup != null && popup.IsOpen)
        {
            popup.IsOpen = false;
        }
    }
}
