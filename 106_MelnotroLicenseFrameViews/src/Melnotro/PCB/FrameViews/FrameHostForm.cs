/*
 * A WinForms form hosts a WPF element in an ElementHost that fills its client area and forwards
 * certain keystrokes to the host client. When the hosted child changes, the KeyDown handler moves
 * from the previous child to the new one. Closing the form detaches both the change handler and
 * the current child's handler. Only first key presses with Alt or Control held, or F1 through F12,
 * are converted to Win32 virtual-key codes and passed to DXP.Utils.ProcessKeyByClient, whose
 * result sets whether WPF treats the key as handled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using WFKeyEventArgs = System.Windows.Forms.KeyEventArgs;
using DXP;

namespace Melnotro.PCB.FrameViews
{
    public class FrameHostForm : DXP.BaseForm
    {
        #region Constructors

        public FrameHostForm()
        {
            InitializeComponent();
            WpfHost.ChildChanged += WpfHost_ChildChanged;
        }

        void WpfHost_ChildChanged(object sender, ChildChangedEventArgs e)
        {
            // Null or non-UIElement children are ignored by both helpers, so clearing Child to
            // null is allowed.
            UnsubscribeKeyDown(e.PreviousChild);
            SubscribeKeyDown(WpfHost.Child);
        }

        #endregion

        #region Destructor

        protected override void OnClosed(EventArgs e)
        {
            // Removing the handlers keeps a child that outlives the form from still calling into
            // it.
            WpfHost.ChildChanged -= WpfHost_ChildChanged;
            UnsubscribeKeyDown(WpfHost.Child);
            base.OnClosed(e);
        }
        #endregion

        #region Controls KeyDown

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
            // Auto-repeat events from a held key are not forwarded; only the initial press is.
            if (e is { IsRepeat: false, IsDown: true })
            {
                RouteKeystrokeToClientIfNeeded(e);
            }
        }

        private void RouteKeystrokeToClientIfNeeded(KeyEventArgs e)
        {
            if ((Keyboard.Modifiers & (System.Windows.Input.ModifierKeys.Alt | System.Windows.Input.ModifierKeys.Control)) != 0 ||
                (e.Key >= Key.F1 && e.Key <= Key.F12))
            {
                // KeyInterop returns an int Win32 virtual-key code, which fits in the 16 bits the
                // client call expects.
                var keyInfo = System.Convert.ToUInt16(KeyInterop.VirtualKeyFromKey(e.Key));
                e.Handled = DXP.Utils.ProcessKeyByClient(keyInfo);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.WpfHost = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // wpfHost
            // 
            this.WpfHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WpfHost.Location = new System.Drawing.Point(0, 0);
            this.WpfHost.Name = "wpfHost";
            this.WpfHost.Size = new System.Drawing.Size(300, 300);
            this.WpfHost.TabIndex = 0;
            this.WpfHost.Text = "wpfHost";
            this.WpfHost.Child = null;
            // 
            // FrameHostForm
            // 
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(552, 416);
            this.Controls.Add(this.WpfHost);
            this.KeyPreview = true;
            this.Name = "PainterForm";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Public so Entry and FrameExternalForm can set and clear the hosted WPF child directly.
        /// </summary>
        public System.Windows.Forms.Integration.ElementHost WpfHost;

        #endregion
    }
}
