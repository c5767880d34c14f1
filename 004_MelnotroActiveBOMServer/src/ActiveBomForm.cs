/*
 * Hosts a WPF bill-of-materials view inside a Windows Forms editor form and passes shortcut keys
 * on to the client. OnLoad subscribes to WPF's application-wide input preprocessing, and OnClosed
 * unsubscribes and disposes the host, so the handler runs only while the form is open.
 */
using System;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using Melnotro.ActiveBOM.Server.ViewModels;
using Melnotro.ActiveBOM.Server.Views;

namespace Melnotro.ActiveBOM.Server
{
    public class ActiveBomForm : DXP.ServerEditorForm
    {
        private readonly ElementHost wpfControlHost;

        public ActiveBomForm(BillOfMaterials bom)
        {
            DocumentView = new MainDocumentView(bom);

            var wfFactory = new ElementHost { Child = DocumentView, Dock = System.Windows.Forms.DockStyle.Fill };
            wpfControlHost = wfFactory;
            Controls.Add(wpfControlHost);
        }

        public MainDocumentView DocumentView { get; }

        protected override void OnLoad (EventArgs e)
        {
            InputManager.Current.PreProcessInput += PreProcessWpfInput;
        }

        protected override void OnClosed (EventArgs e)
        {
            InputManager.Current.PreProcessInput -= PreProcessWpfInput;
            wpfControlHost.Dispose();
            base.OnClosed(e);
        }

        private void PreProcessWpfInput (object sender, PreProcessInputEventArgs e)
        {
            // InputManager.Current sees input for every WPF window, so keys count here only while
            // this form contains focus.
            if (!ContainsFocus) return;

            if (!(e.StagingItem.Input is KeyEventArgs keyArgs)) return;

            // Held keys and key-ups are dropped, so one press forwards a shortcut once.
            if (keyArgs.IsRepeat || !keyArgs.IsDown) return;

            RouteKeystrokeToClientIfNeeded(keyArgs);
        }

        private void RouteKeystrokeToClientIfNeeded (KeyEventArgs e)
        {
            // Only Ctrl or Alt combinations and F1 to F12 go to the client, as Win32 virtual-key
            // codes; the event counts as handled only when the client reports it processed the
            // key.
            if (Keyboard.Modifiers.HasFlag(System.Windows.Input.ModifierKeys.Control) ||
                Keyboard.Modifiers.HasFlag(System.Windows.Input.ModifierKeys.Alt) ||
                (e.Key >= Key.F1 && e.Key <= Key.F12))
            {
                var shortCut = Convert.ToUInt16(KeyInterop.VirtualKeyFromKey(e.Key));
                e.Handled = DXP.Utils.ProcessKeyByClient(shortCut);
            }
        }
    }
}
