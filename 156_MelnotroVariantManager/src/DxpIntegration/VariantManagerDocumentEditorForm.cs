/*
 * Hosts a WPF element inside a DXP editor form and forwards Ctrl, Alt and F1–F12 keystrokes from
 * that element to DXP.Utils.ProcessKeyByClient. Whenever the host's child changes, the KeyDown
 * handler moves from the previous child to the new one, and closing the form detaches it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;

namespace Melnotro.VariantManager.DxpIntegration;

public class VariantManagerDocumentEditorForm : DXP.ServerEditorForm
{
    public ElementHost WpfHost;

    public VariantManagerDocumentEditorForm()
    {
        // Must run before the subscription below, because WpfHost is created here and is null
        // until then.
        InitializeComponent();
        WpfHost.ChildChanged += WpfHost_ChildChanged;
    }

    private void WpfHost_ChildChanged(object sender, ChildChangedEventArgs e)
    {
        // This logic should be in ElementHost, but it's not there
        UnsubscribeKeyDown(e.PreviousChild);

        SubscribeKeyDown(WpfHost.Child);
    }

    protected override void OnClosed(EventArgs e)
    {
        WpfHost.ChildChanged -= WpfHost_ChildChanged;
        UnsubscribeKeyDown(WpfHost.Child);
        base.OnClosed(e);
    }

    private void UnsubscribeKeyDown(object element)
    {
        if (element is UIElement uiElement)
        {
            uiElement.KeyDown -= WpfHostUiElementKeyDown;
        }
    }

    private void SubscribeKeyDown(object element)
    {
        if (element is UIElement uiElement)
        {
            uiElement.KeyDown += WpfHostUiElementKeyDown;
        }
    }

    private void WpfHostUiElementKeyDown(object sender, KeyEventArgs e)
    {
        // Auto-repeated presses and key-up events are ignored, so holding a key down forwards it
        // only once.
        if (e is not { IsRepeat: false, IsDown: true })
        {
            return;
        }

        RouteKeystrokeToClientIfNeeded(e);
    }

    private void RouteKeystrokeToClientIfNeeded(KeyEventArgs e)
    {
        // Ctrl+Key, Alt+Key and function keys are routed to the client manually.

        if ((Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) == System.Windows.Input.ModifierKeys.Control ||
            (Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Alt) == System.Windows.Input.ModifierKeys.Alt ||
            (e.Key >= Key.F1 && e.Key <= Key.F12))
        {
            // The WPF key is converted to a Win32 virtual-key code; e.Handled takes the client's
            // answer, so keys the client declines keep their normal WPF routing.
            var keyCode = Convert.ToUInt16(KeyInterop.VirtualKeyFromKey(e.Key));

            e.Handled = DXP.Utils.ProcessKeyByClient(keyCode);
        }
    }

    private void InitializeComponent()
    {
        SuspendLayout();

        WpfHost = new ElementHost();

        // 
        // wpfHost
        // 
        WpfHost.Dock = System.Windows.Forms.DockStyle.Fill;
        WpfHost.Location = new System.Drawing.Point(0, 0);
        WpfHost.TabIndex = 0;

        // 
        // cstrPainterForm
        // 
        BackColor = System.Drawing.Color.LightGray;
        ClientSize = new System.Drawing.Size(552, 416);
        Controls.Add(WpfHost);
        KeyPreview = true;
        Name = "CstrPainterForm";
        ResumeLayout(false);
    }
}
