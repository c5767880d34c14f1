/*
 * Editor form that hosts the stackup editor's WPF view in an ElementHost and forwards certain
 * keystrokes to the host client. The KeyDown subscription follows whatever element is the host's
 * child. It moves on each ChildChanged and is dropped when the form closes, so no replaced element
 * stays subscribed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DXP;

namespace Melnotro.LayerStackManager.Module.DxpIntegration;

public class LsmDocumentEditorForm : ServerEditorForm
{
    public ElementHost WpfHost;

    public LsmDocumentEditorForm()
    {
        InitializeComponent();
        WpfHost.ChildChanged += WpfHost_ChildChanged;
    }

    private void WpfHost_ChildChanged(object sender, ChildChangedEventArgs e)
    {
        UnsubscribeKeyDown(e.PreviousChild);
        SubscribeKeyDown(WpfHost.Child);
    }

    protected override void OnClosed(EventArgs e)
    {
        UnsubscribeKeyDown(WpfHost.Child);
        base.OnClosed(e);
    }

    private void UnsubscribeKeyDown(object element)
    {
        if (element is System.Windows.UIElement uiElement)
        {
            uiElement.KeyDown -= WpfHostUiElementKeyDown;
        }
    }

    private void SubscribeKeyDown(object element)
    {
        if (element is System.Windows.UIElement uiElement)
        {
            uiElement.KeyDown += WpfHostUiElementKeyDown;
        }
    }

    private void WpfHostUiElementKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        // Only the first press is forwarded. Null arguments, auto-repeats and key-up events are
        // ignored.
        if (e is not { } || e.IsRepeat || !e.IsDown)
        {
            return;
        }

        RouteKeystrokeToClientIfNeeded(e);
    }

    private void RouteKeystrokeToClientIfNeeded(System.Windows.Input.KeyEventArgs e)
    {
        // Forwards Ctrl or Alt combinations and F1 to F12. Other keys stay with the WPF view. For
        // example, Ctrl+S is sent as the virtual key code for S while Ctrl is held.
        if (((System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) == System.Windows.Input.ModifierKeys.Control) ||
            ((System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Alt) == System.Windows.Input.ModifierKeys.Alt) ||
            (e.Key >= System.Windows.Input.Key.F1 && e.Key <= System.Windows.Input.Key.F12))
        {
            var virtualKeyCode = Convert.ToUInt16(System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.Key));
            // The key counts as handled in WPF only when the client reports that it processed it.
            e.Handled = DXP.Utils.ProcessKeyByClient(virtualKeyCode);
        }
    }

    private void InitializeComponent()
    {
        this.WpfHost = new System.Windows.Forms.Integration.ElementHost();
        this.SuspendLayout();
        // 
        // wpfHost
        // 
        this.WpfHost.Dock = System.Windows.Forms.DockStyle.Fill;
        this.WpfHost.Location = new System.Drawing.Point(0, 0);
        this.WpfHost.Name = "WpfHost";
        this.WpfHost.Size = new System.Drawing.Size(552, 416);
        this.WpfHost.TabIndex = 0;
        this.WpfHost.Text = "wpfHost";
        this.WpfHost.Child = null;
        // 
        // Form1
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.BackColor = System.Drawing.Color.LightGray;
        this.ClientSize = new System.Drawing.Size(552, 416);
        this.Controls.Add(this.WpfHost);
        this.KeyPreview = true;
        this.Name = "LsmDocumentEditorForm";
        this.ResumeLayout(false);

    }
}
