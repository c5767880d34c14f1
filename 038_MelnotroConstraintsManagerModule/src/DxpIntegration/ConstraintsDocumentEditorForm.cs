/*
 * Windows Forms editor form that fills itself with one WPF ElementHost. It keeps a KeyDown handler
 * on whatever WPF element is the host's current child, moving it when the child changes and
 * removing it on close. Shortcut-style keys pressed inside that element are offered to the host
 * client first.
 */
using DXP;
using System.Windows;
using System.Windows.Input;
using System;
using System.Windows.Forms.Integration;

namespace Melnotro.ConstraintsManager.Module.DxpIntegration;

public class ConstraintsDocumentEditorForm : ServerEditorForm
{
    public ElementHost WpfHost;

    public ConstraintsDocumentEditorForm()
    {
        InitializeComponent();
        WpfHost.ChildChanged += WpfHost_ChildChanged;
    }

    /// <summary>
    /// The handler moves from the old child to the new one, so only the element currently shown is
    /// listened to; setting Child to null just unsubscribes.
    /// </summary>
    private void WpfHost_ChildChanged(object sender, ChildChangedEventArgs e)
    {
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
        var keyEventArgs = e as KeyEventArgs;
        // Auto-repeat and non-down events are dropped, so holding a shortcut key forwards it only
        // once.
        if (keyEventArgs == null || keyEventArgs.IsRepeat || keyEventArgs.IsDown == false)
        {
            return;
        }

        RouteKeystrokeToClientIfNeeded(keyEventArgs);
    }

    private void RouteKeystrokeToClientIfNeeded(KeyEventArgs e)
    {
        // Only Ctrl or Alt combinations and F1 to F12 are forwarded. For example, Ctrl+S matches
        // the Control test and is sent as its Win32 virtual-key code. Handled takes the client's
        // answer, so the WPF element only sees keys the client did not process.
        if ((Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) == System.Windows.Input.ModifierKeys.Control ||
            (Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Alt) == System.Windows.Input.ModifierKeys.Alt ||
            (e.Key >= Key.F1 && e.Key <= Key.F12))
        {
            var virtualKey = Convert.ToUInt16(KeyInterop.VirtualKeyFromKey(e.Key));
            e.Handled = Utils.ProcessKeyByClient(virtualKey);
        }
    }

    private void InitializeComponent()
    {
        WpfHost = new ElementHost();
        SuspendLayout();

        WpfHost.Dock = System.Windows.Forms.DockStyle.Fill;
        WpfHost.Location = new System.Drawing.Point(0, 0);
        WpfHost.Name = "wpfHost";
        WpfHost.Size = new System.Drawing.Size(300, 300);
        WpfHost.TabIndex = 0;
        WpfHost.Text = "wpfHost";
        WpfHost.Child = null;

        BackColor = System.Drawing.Color.LightGray;
        ClientSize = new System.Drawing.Size(552, 416);
        Controls.Add(WpfHost);
        KeyPreview = true;
        Name = "CstrPainterForm";
        ResumeLayout(false);
    }
}
