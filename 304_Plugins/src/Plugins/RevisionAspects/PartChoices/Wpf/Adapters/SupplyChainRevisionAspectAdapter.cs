/*
 * Exposes a supply-chain WPF view to a late-binding COM host as an external form that the host can
 * parent, position, show and focus. The constructor fixes one of two modes: file-based, driven by
 * Configure and SetState_Document, or vault-based, driven by SetState and SetItem. Calling a
 * method of the other mode throws. The view sits in an ElementHost docked inside a WinForms
 * UserControl, and every window operation acts on that control. A null parent window detaches the
 * control and disposes the host.
 */
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using ComponentLib;
using DXP;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms.Integration;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Wpf.Utils;

namespace Plugins.RevisionAspects.PartChoices.Wpf.Adapters
{
    /// <summary>
    /// AutoDispatch exposes the members through IDispatch, so callers reach them by the DispId
    /// values below; changing a DispId breaks those calls.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class SupplyChainRevisionAspectAdapter : SupportService, IExternalForm,
        IEDesignData_SupplyChainFrame, IEDesignData_SupplyChainFrame2
    {
        #region Fields & Properties

        private IExternalFormHolder ParentWindow { get; set; }

        /// <summary>
        /// Exactly one of these two is set, according to the model type passed to the constructor;
        /// the Check methods throw when the other mode's methods are called.
        /// </summary>
        private readonly PartChoicesViewModel_FileBasedAdpater fileBasedAdpater;
        private readonly PartChoicesViewModel_VaultBasedAdapter vaultBasedAdapter;
        private readonly SupplyChainViewHost viewHost;

        #endregion

        #region Constructors

        /// <summary>
        /// Any model type other than VaultBased produces the file-based mode.
        /// </summary>
        public SupplyChainRevisionAspectAdapter(SupplyChainWpfViewModelType modelType)
        {
            ISupplyChainWpfView view;
            if (modelType == SupplyChainWpfViewModelType.VaultBased)
            {
                vaultBasedAdapter = new PartChoicesViewModel_VaultBasedAdapter();
                view = PartSearchEntry.Instance.CreateSupplyChainWpfView(vaultBasedAdapter.SupplyChainViewModel);
            }
            else
            {
                fileBasedAdpater = new PartChoicesViewModel_FileBasedAdpater();
                view = PartSearchEntry.Instance.CreateSupplyChainWpfView(fileBasedAdpater.SupplyChainViewModel);
            }
            // The host is built once here; nothing recreates it after Dispose.
            viewHost = new SupplyChainViewHost(view);
        }

        #endregion

        #region Privates

        private void CheckFileBasedAdpater()
        {
            if (fileBasedAdpater == null)
            {
                throw new Exception("fileBasedAdpater is null");
            }
        }

        #endregion

        #region IEDesignData_SupplyChainFrame implementation

        [DispId(5217)] //IEDesignData_SupplyChainFrame.SetState_Document
        public void SetState_Document(object argDocument)
        {
            // Same as SetState_Document_2 with forceRefresh set to false.
            SetState_Document_2(argDocument, false);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(6919)] //IEDesignData_SupplyChainFrame.SetState_Document_2
        public void SetState_Document_2(object argDocument, bool argForceRefresh)
        {
            CheckFileBasedAdpater();
            // An argument of another type becomes null here instead of throwing and is passed on
            // as is.
            var document = argDocument as IComponentLibraryDocument;
            // Returns before the document load finishes, because the adapter's SetState is async
            // void.
            fileBasedAdpater.SetState(document, argForceRefresh);

        }

        [DispId(6749)] //IEDesignData_SupplyChainFrame.Configure
        public void Configure(string parameters)
        {
            CheckFileBasedAdpater();
            fileBasedAdpater.Configure(parameters);
        }

        #endregion

        #region IEDesignData_SupplyChainFrame2 implementation

        private void CheckVaultBasedAdapter()
        {
            if (vaultBasedAdapter == null)
            {
                throw new Exception("vaultBasedAdapter is null");
            }
        }

        [DispId(6190)] //IEDesignData_SupplyChainFrame2.SetState
        public void SetState(string argParameters)
        {
            CheckVaultBasedAdapter();
            vaultBasedAdapter.SetState(argParameters);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(6188)] //IEDesignData_SupplyChainFrame2.SetItem
        public void SetItem(object argVault, object argItem, object argRevision)
        {
            CheckVaultBasedAdapter();
            // Each argument is cast with as; if any does not match, it becomes null and the vault
            // adapter ignores the whole call.
            var vault = argVault as IEDMS_Vault;
            var item = argItem as IULB_Item;
            var revision = argRevision as IULB_ItemRevision;

            vaultBasedAdapter.SetState(vault, item, revision);
        }

        #endregion

        #region IExternalForm implementation

        [DispId(49)] //IExternalForm.SetParentWindow
        public void SetParentWindow(IExternalFormHolder argParentWindow)
        {
            // A null holder from the host signals teardown: the control is hidden and unparented,
            // and the view host is disposed.
            ParentWindow = argParentWindow;
            if (ParentWindow == null)
            {
                // Cleanup if necessary
                ParentWindowDestroyed();
                viewHost.Dispose();
            }
        }

        [DispId(50)] //IExternalForm.ParentWindowCreated
        public void ParentWindowCreated()
        {
            // Without a holder or a nonzero native parent handle, the content is hidden and left
            // without a parent.
            if (ParentWindow == null)
            {
                Hide();
                return;
            }

            var parentWindow = IExternalFormHolderHelper.GetParentWindow(ParentWindow).ToIntPtr();
            if (parentWindow == IntPtr.Zero)
            {
                Hide();
                return;
            }

            // Reparents the control's native window under the host window; reading Handle creates
            // that window if it does not exist yet.
            WindowsAPI.SetParent(viewHost.Content.Handle, parentWindow);
            Show();
        }

        [DispId(51)] //IExternalForm.ParentWindowDestroyed()
        public void ParentWindowDestroyed()
        {
            Hide();
            // Passing IntPtr.Zero detaches the control's window from the host window.
            WindowsAPI.SetParent(viewHost.Content.Handle, IntPtr.Zero);
        }

        [DispId(52)] //IExternalForm.GetBounds
        public void GetBounds(ref int left, ref int top, ref int width, ref int height)
        {
            // Reports the UserControl's current bounds through the four ref parameters.
            var bounds = viewHost.Content.Bounds;
            left = bounds.Left;
            top = bounds.Top;
            width = bounds.Width;
            height = bounds.Height;
        }

        [DispId(53)] //IExternalForm.GetCaption
        public string GetCaption()
        {
            return viewHost.Content.Text;
        }

        [DispId(54)] //IExternalForm.GetHandle
        public nint GetHandle()
        {
            var handleValue = viewHost.Content.Handle;
            return handleValue;
        }

        [DispId(55)] //IExternalForm.Hide
        public void Hide()
        {
            viewHost.Content.Visible = false;
        }

        [DispId(56)] //IExternalForm.SetBounds
        public void SetBounds(int argLeft, int argTop, int argWidth, int argHeight)
        {
            viewHost.Content.SetBounds(argLeft, argTop, argWidth, argHeight);
        }

        [DispId(57)] //IExternalForm.SetFocus
        public void SetFocus()
        {
            // Focus is requested only when the control is visible, enabled and able to take it;
            // otherwise the call does nothing.
            if (viewHost.Content.Visible && viewHost.Content.Enabled && viewHost.Content.CanFocus)
            {
                viewHost.Content.Focus();
            }
        }

        [DispId(58)] //IExternalForm.Show()
        public void Show()
        {
            viewHost.Content.Visible = true;
        }

        [DispId(59)] //IExternalForm.FocusFirstTabStop()
        public void FocusFirstTabStop()
        {
            var elementHost = viewHost.ElementHost;
            var view = elementHost.Child;

            // If the host is not parented, the view is missing, or focus is already inside the
            // view, it falls back to focusing the WinForms control.
            if (elementHost.Parent == null || view == null || view.IsFocused || view.IsKeyboardFocusWithin)
            {
                SetFocus();
                return;
            }

            // Otherwise it moves focus to a direct child of the WPF view; a failure is only
            // logged.
            if (!view.TryFocusDirectChild())
            {
                Logger.Debug(string.Format("Cannot focus {0} content!", GetType().Name));
            }
        }

        #endregion

        #region SupportService overrides

        /// <summary>
        /// Adds the three service names handled here to those of the base class; the comparison is
        /// case-sensitive.
        /// </summary>
        protected override bool SupportsServiceImpl(string argServiceName)
        {
            return base.SupportsServiceImpl(argServiceName) ||
                   argServiceName == "ExternalForm" ||
                   argServiceName == "EDesignData_SupplyChainFrame" ||
                   argServiceName == "EDesignData_SupplyChainFrame2";
        }

        #endregion
    }

    /// <summary>
    /// Owns the UserControl and the ElementHost that carries the WPF view, and disposes both
    /// together.
    /// </summary>
    internal sealed class SupplyChainViewHost : IDisposable
    {
        #region Fields & Properties

        public ElementHost ElementHost { get; private set; } = new ElementHost();
        public System.Windows.Forms.Control Content { get; private set; } = new System.Windows.Forms.UserControl();

        #endregion

        #region Constructors

        public SupplyChainViewHost(ISupplyChainWpfView view)
        {
            ElementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            // With the host docked inside Content, the WPF view fills the UserControl and follows
            // its size.
            ElementHost.Parent = Content;
            ElementHost.Child = view.View;
        }

        #endregion

        #region IDisposable implementation

        private bool isDisposed;

        /// <summary>
        /// Repeated calls return early because of the flag, and each control is disposed only if it
        /// is neither disposed nor being disposed.
        /// </summary>
        public void Dispose()
        {
            if (isDisposed)
                return;

            isDisposed = true;
            if (!ElementHost.IsDisposed && !ElementHost.Disposing)
            {
                ElementHost.Dispose();
            }

            if (!Content.IsDisposed && !Content.Disposing)
            {
                Content.Dispose();
            }
        }

        #endregion
    }
}
