using System;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using DXP;
using RT_ClientServerInterface;
using VaultExplorer.Common.Wpf.Utils;

namespace VaultExplorer.Common.Wpf
{
    /// <summary>
    /// An aspect's WPF view as the form the explorer's host embeds: the view sits in a Windows Forms
    /// control made on first use, which the host parents, places, shows and hides.
    /// </summary>
    public abstract class WpfExternalFormAdapter : SupportService, IExternalForm
    {
        private readonly UserControl view;
        private System.Windows.Forms.UserControl content;
        private IExternalFormHolder parentWindow;

        protected WpfExternalFormAdapter(UserControl argFrm, bool wpfOnly)
        {
            view = argFrm;
            WpfOnly = wpfOnly;
        }

        public bool WpfOnly { get; }

        public string AspectName { get; private set; }

        private System.Windows.Forms.Control Content
        {
            get
            {
                if (content == null)
                {
                    content = new System.Windows.Forms.UserControl();
                    new ElementHost { Dock = System.Windows.Forms.DockStyle.Fill, Parent = content, Child = view };
                }
                return content;
            }
        }

        public void SetAspectName(string argAspectName) => SetAspectNameImpl(argAspectName);

        protected virtual void SetAspectNameImpl(string argAspectName) => AspectName = argAspectName;

        protected IntPtr GetHandleImpl() => Content.Handle;

        public void SetParentWindow(IExternalFormHolder argParentWindow)
        {
            parentWindow = argParentWindow;
            SetParentWindowImpl(argParentWindow);
        }

        protected virtual void SetParentWindowImpl(IExternalFormHolder argParentWindow)
        {
        }

        public void ParentWindowCreated()
        {
            var parent = IExternalFormHolderHelper.GetParentWindow(parentWindow).ToIntPtr();
            if (parentWindow == null || parent == IntPtr.Zero)
            {
                Hide();
                return;
            }
            WindowsAPI.SetParent(Content.Handle, parent);
            Show();
        }

        public void ParentWindowDestroyed()
        {
            Hide();
            WindowsAPI.SetParent(Content.Handle, IntPtr.Zero);
        }

        public void GetBounds(ref int argLeft, ref int argTop, ref int argWidth, ref int argHeight)
        {
            var bounds = Content.Bounds;
            argLeft = bounds.Left;
            argTop = bounds.Top;
            argWidth = bounds.Width;
            argHeight = bounds.Height;
        }

        public string GetCaption() => Content.Text;

        public nint GetHandle() => GetHandleImpl();

        public void Hide() => Content.Visible = false;

        public void SetBounds(int argLeft, int argTop, int argWidth, int argHeight) => Content.SetBounds(argLeft, argTop, argWidth, argHeight);

        public void SetFocus() => Content.Focus();

        public void Show() => Content.Visible = true;

        public void FocusFirstTabStop()
        {
            if (!view.TryFocusDirectChild())
            {
                SetFocus();
            }
        }

        protected override bool SupportsServiceImpl(string argServiceName)
        {
            return base.SupportsServiceImpl(argServiceName) || argServiceName == "ExternalForm";
        }
    }
}
