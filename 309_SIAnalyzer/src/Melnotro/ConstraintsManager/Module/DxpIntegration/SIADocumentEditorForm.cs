/*
 * Hosts WPF content in a server editor form and passes certain keystrokes from it to the client.
 * The KeyDown handler follows the hosted child as it changes, and it is removed along with the
 * ChildChanged handler when the form closes.
 */
namespace Melnotro.ConstraintsManager.Module.DxpIntegration
{
    using System;
    using System.Windows;
    using System.Windows.Forms.Integration;
    using System.Windows.Input;
    using DXP;

    public partial class SIADocumentEditorForm : ServerEditorForm
    {
        public ElementHost WpfHost;

        public SIADocumentEditorForm()
        {
            // Required for Windows Form Designer support
            this.InitializeComponent();

            // bind keydown event
            this.WpfHost.ChildChanged += this.WpfHost_ChildChanged;
        }

        private void WpfHost_ChildChanged(object sender, ChildChangedEventArgs e)
        {
            // Detaching from the old child first keeps a replaced element from still forwarding
            // keys to the client.
            this.UnsubscribeKeyDown(e.PreviousChild);
            this.SubscribeKeyDown(this.WpfHost.Child);
        }

        protected override void OnClosed(EventArgs e)
        {
            this.WpfHost.ChildChanged -= this.WpfHost_ChildChanged;
            // The current child still holds the KeyDown handler, because ChildChanged only moves
            // the handler when the child changes.
            this.UnsubscribeKeyDown(this.WpfHost.Child);
            base.OnClosed(e);
        }

        private void UnsubscribeKeyDown(object element)
        {
            if (element is not UIElement uiElement)
            {
                return;
            }

            uiElement.KeyDown -= this.WpfHostUiElementKeyDown;
        }

        private void SubscribeKeyDown(object element)
        {
            if (element is not UIElement uiElement)
            {
                return;
            }

            uiElement.KeyDown += this.WpfHostUiElementKeyDown;
        }

        private void WpfHostUiElementKeyDown(object sender, KeyEventArgs e)
        {
            // Auto-repeats from a held key are ignored, so only the first press is routed.
            if (e is { IsRepeat: false, IsDown: true })
            {
                this.RouteKeystrokeToClientIfNeeded(e);
            }
        }

        /// <summary>
        /// Either modifier, or a key from F1 to F12, qualifies; for example, Ctrl+S is routed while
        /// a plain S stays with WPF.
        /// </summary>
        private void RouteKeystrokeToClientIfNeeded(KeyEventArgs e)
        {
            // Have to do this for control, alt or for F keys.
            if ((Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) == System.Windows.Input.ModifierKeys.Control
                || (Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Alt) == System.Windows.Input.ModifierKeys.Alt
                || ((int)e.Key >= (int)Key.F1 && (int)e.Key <= (int)Key.F12))
            {
                var virtualKeyCode = System.Convert.ToUInt16(KeyInterop.VirtualKeyFromKey(e.Key));
                // When the client returns true, the event is marked handled, so WPF does not
                // process it further.
                e.Handled = Utils.ProcessKeyByClient(virtualKeyCode);
            }
        }
    }
}
