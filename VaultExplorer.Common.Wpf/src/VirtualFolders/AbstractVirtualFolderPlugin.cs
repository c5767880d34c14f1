using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Controls;
using Rt_EDMS;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Interfaces.DynamicButtons;
using VaultExplorer.Common.Interfaces.UI;
using VaultExplorer.Common.Wpf.ViewModels;

namespace VaultExplorer.Common.VirtualFolders
{
    /// <summary>
    /// A plug-in's virtual folder as the explorer gets it (IPluginVirtualFolder): its names, images and
    /// place from the subclass; its view model (RequestManager), header and view made by the subclass
    /// when first asked for; the vault and state the explorer hands it go to the view model, whose
    /// updates are raised as OnUpdate.
    /// </summary>
    public abstract class AbstractVirtualFolderPlugin : IPluginVirtualFolderView, IViewWithHeaderPanel
    {
        private AbstractVirtualFolderViewModel requestManager;
        private IView headerView;
        private object view;
        private ReadOnlyCollection<IButtonDescriptor> headerButtons;

        public abstract string DisplayNameDetailedView { get; }

        public abstract int DisplayPriority { get; }

        protected abstract string TreeNodeDisplayName { get; }

        protected abstract Bitmap GetImageTreeNode();

        protected abstract Bitmap GetImageDetailedView();

        protected abstract UserControl CreateView();

        protected abstract AbstractVirtualFolderViewModel CreateViewModel();

        protected virtual IView CreateHeaderView() => null;

        protected virtual ReadOnlyCollection<IButtonDescriptor> CreateHeaderButtons() => null;

        /// <summary>The folder's view model, made on first use.</summary>
        public AbstractVirtualFolderViewModel RequestManager
        {
            get
            {
                if (requestManager == null)
                {
                    requestManager = CreateViewModel();
                    requestManager.Updated += (sender, e) => OnUpdate?.Invoke(this, e);
                }
                return requestManager;
            }
        }

        public IView HeaderView => headerView ?? (headerView = CreateHeaderView());

        /// <summary>The folder's header buttons, made on first use.</summary>
        public IEnumerable<IButtonDescriptor> HeaderButtons => headerButtons ?? (headerButtons = CreateHeaderButtons());

        /// <summary>The folder's view, made on first use, over the view model.</summary>
        public object ViewContent
        {
            get
            {
                if (view == null)
                {
                    var control = CreateView();
                    control.DataContext = RequestManager;
                    view = control;
                }
                return view;
            }
        }

        public string ID => RequestManager.ID;

        public string DisplayNameTreeNode => TreeNodeDisplayName;

        public Bitmap ImageTreeNode => GetImageTreeNode();

        public Bitmap ImageDetailedView => GetImageDetailedView();

        public virtual bool DisplayFirst => false;

        public bool IsVisible => RequestManager.IsVisible;

        public event EventHandler<VirtualFolderUpdateEventArgs> OnUpdate;

        public void Initialize(IEDMS_Vault vault, object arg)
        {
            RequestManager.Vault = vault;
            RequestManager.Initialize(vault, arg);
        }

        public void SetState(IEDMS_Vault vault, object arg) => RequestManager.SetState(vault, arg);

        /// <summary>The vault shown, with no state argument (the explorer shows the folder's view).</summary>
        public void SetState(IEDMS_Vault vault) => SetState(vault, null);
    }
}
