using System;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using DXP;
using Rt_EDMS;
using RT_ClientServerInterface;
using VaultExplorer.Common.Wpf.Utils;
using VaultExplorer.Common.Wpf.ViewModels;

namespace VaultExplorer.Common.Wpf
{
    /// <summary>
    /// A revision aspect (a WPF view over its view model) as the form the explorer's host embeds:
    /// the view sits in a Windows Forms control made on first use; the vault, item and revision the
    /// explorer selects go to the view model.
    /// </summary>
    public class BaseRevisionAspectWpfFormAdapter : SupportService, IExternalForm
    {
        private readonly UserControl view;
        private System.Windows.Forms.UserControl content;
        private IExternalFormHolder parentWindow;

        public BaseRevisionAspectWpfFormAdapter(UserControl argFrm, RevisionAspectViewModelBase model, bool wpfOnly)
        {
            view = argFrm;
            ViewModel = model;
            WpfOnly = wpfOnly;
        }

        public RevisionAspectViewModelBase ViewModel { get; protected set; }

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

        protected virtual void SetAspectNameImpl(string argAspectName)
        {
            AspectName = argAspectName;
            ViewModel.AspectName = argAspectName;
        }

        public void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision) => ViewModel.SetState(vault, item, revision);

        protected IntPtr GetHandleImpl() => Content.Handle;

        public void SetParentWindow(IExternalFormHolder argParentWindow) => parentWindow = argParentWindow;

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
