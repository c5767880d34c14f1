/*
 * A borderless, transparent top-level form that sits over the current document view. Show wraps
 * that view's native handle as the form's owner, then starts a dispatcher timer. Every 50 ms the
 * timer copies the owner's window rectangle onto the form, so the layer follows the view as it
 * moves or resizes. Hide stops the timer. The wrapped owner handle is released when the form is
 * re-shown and when its own handle is destroyed.
 */
using Melnotro.Comments.UI.Utilities;
using System;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using AWindowsForm = System.Windows.Forms.Form;
using AWindowsFormControl = System.Windows.Forms.Control;
using ANativeWindow = System.Windows.Forms.NativeWindow;
using AIWin32Window = System.Windows.Forms.IWin32Window;

namespace Melnotro.Comments.UI.Views.CommentsLayer
{
    public class CommentsLayerForm : AWindowsForm
    {
        private readonly DispatcherTimer positionTrackTimer;
        private const int PositionTrackDelayMs = 50;

        public CommentsLayerForm()
        {
            InitializeComponent();
            // Created stopped on the creating thread's dispatcher at ContextIdle priority; only
            // Show starts it.
            positionTrackTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(PositionTrackDelayMs), DispatcherPriority.ContextIdle, PositionTrackTimerTick, Dispatcher.CurrentDispatcher);
        }

        #region Private Fields
        private AIWin32Window owner;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Public Hides Members
        public new void Hide()
        {
            base.Hide();
            StopTrackPosition();
        }

        public new void Show()
        {
            // Hiding first stops tracking, so the form is shown again with a freshly taken owner.
            if (base.Visible) { Hide(); }
            ReleaseOwnerHandle();
            owner = GetOwnerWindow();
            base.Show(owner);
            StartTrackPosition();
        }
        #endregion

        #region Timer

        private void PositionTrackTimerTick(object s, EventArgs e)
        {
            UpdateCommentLayerBounds();
        }

        #endregion

        #region Position tracking members

        private void StartTrackPosition()
        {
            positionTrackTimer.Start();
        }

        private void StopTrackPosition()
        {
            positionTrackTimer.Stop();
        }

        private void UpdateCommentLayerBounds()
        {
            // With no current view the owner handle is zero, and the form keeps its last bounds.
            if (owner == null || owner.Handle == IntPtr.Zero)
            {
                return;
            }

            if (WinApi.GetWindowRect(new HandleRef(this, owner.Handle), out var rect))
            {
                // Example: a rect of Left 100, Top 50, Right 900, Bottom 650 gives a form at (100,
                // 50) sized 800 by 600.
                SetBounds(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
            }
        }
        #endregion

        #region Owner members

        private AIWin32Window GetOwnerWindow()
        {
            // The current document view is used as the owner, so the layer matches the inner document window
            var ownerHandle = (IntPtr)(DXP.GlobalVars.Client.GetCurrentView()?.GetHandle() ?? 0);
            // A handle of zero is assigned when there is no current view; UpdateCommentLayerBounds
            // then skips it.
            var ownerWindow = new ANativeWindow();
            ownerWindow.AssignHandle(ownerHandle);
            return ownerWindow;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            ReleaseOwnerHandle();
        }

        private void ReleaseOwnerHandle()
        {
            // ReleaseHandle only detaches the wrapper; the document view's window itself is left
            // open.
            if (owner is ANativeWindow take)
            {
                take.ReleaseHandle();
            }
        }
        #endregion

        #region Designer block

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Black is both the background and the transparency key, so unpainted areas show the
        /// document through. Manual start position lets SetBounds alone place the form.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Name = nameof(CommentsLayerForm);
            DoubleBuffered = true;
            AutoScaleDimensions = new System.Drawing.SizeF(9f, 20f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Cursor = System.Windows.Forms.Cursors.Hand;
            AllowTransparency = true;
            BackColor = System.Drawing.Color.Black;
            TransparencyKey = System.Drawing.Color.Black;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ResumeLayout(false);
        }
        #endregion
    }
}
