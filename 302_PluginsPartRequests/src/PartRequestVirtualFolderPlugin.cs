/*
 * Registers the part-requests virtual folder as a MEF export of IPluginVirtualFolder. It supplies
 * the folder's display names, images and priority, the WPF view, and a PartRequestViewModel
 * created with the PartRequests folder name. The header view and header buttons are both taken
 * from RequestManager.
 */
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using Plugins.PartRequests;
using VaultExplorer.Common.Enums;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.VirtualFolders;
using WpfPartRequest = Plugins.PartRequests.Wpf.PartRequestView;
using ResourcesPartRequest = Plugins.PartRequests.Wpf.Properties.Resources;
using Plugins.PartRequests.Wpf;

namespace Plugins.PartRequests
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [Export(typeof(IPluginVirtualFolder))]
    public sealed class PartRequestVirtualFolderPlugin : AbstractVirtualFolderPlugin, IFolderDetailsHeaderViewOwner
    {
        public PartRequestVirtualFolderPlugin()
        {
        }

        #region AbstractVirtualFolderPlugin overrides.

        public sealed override string DisplayNameDetailedView => ResourcesPartRequest.DetailViewText_PartRequests;
        public sealed override int DisplayPriority => 20;

        protected sealed override System.Drawing.Bitmap GetImageTreeNode() =>
            ResourcesPartRequest.PartRequests;

        protected sealed override System.Drawing.Bitmap GetImageDetailedView() =>
            ResourcesPartRequest.VaultHeaderImage;

        protected override System.Windows.Controls.UserControl CreateView() =>
            new WpfPartRequest();

        protected override VaultExplorer.Common.Wpf.ViewModels.AbstractVirtualFolderViewModel CreateViewModel() =>
            new PartRequestViewModel(VirtualFolders.PartRequests.ToString());
        /// <summary>
        /// The cast succeeds only when RequestManager is a PartRequestViewModel, such as the one
        /// CreateViewModel builds.
        /// </summary>
        protected override IView CreateHeaderView() => ((PartRequestViewModel)RequestManager).HeaderModel;
        /// <summary>
        /// The header buttons are wrapped as read-only, so consumers cannot add or remove entries
        /// through this collection.
        /// </summary>
        protected override System.Collections.ObjectModel.ReadOnlyCollection<
                VaultExplorer.Common.Interfaces.DynamicButtons.IButtonDescriptor
            > CreateHeaderButtons() =>
            new System.Collections.ObjectModel.ReadOnlyCollection<VaultExplorer.Common.Interfaces.DynamicButtons.IButtonDescriptor>(RequestManager.HeaderButtons);
        protected override string TreeNodeDisplayName => ResourcesPartRequest.TreeNodeText_PartRequests;
        /// <summary>
        /// Explicit interface member: 'as' yields null when the header view is not an
        /// IFolderDetailsHeaderView.
        /// </summary>
        IFolderDetailsHeaderView IFolderDetailsHeaderViewOwner.HeaderView => HeaderView as IFolderDetailsHeaderView;

        #endregion
    }
}
