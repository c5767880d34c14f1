/*
 * Exported through MEF as a virtual folder plugin. It supplies the approval requests view and its
 * view model, takes the header view from that view model, and provides the node names, icons and
 * display priority. The constructor subscribes an observer to the shared NotificationManager. A
 * GUI notification with the command "RefreshApprovalRequests" then refreshes the request manager,
 * but only while the folder is visible.
 */
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using VaultExplorer.Common.Enums;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.NotificationEntities;
using VaultExplorer.Common.VirtualFolders;
using VaultExplorer.Common.Wpf.ViewModels;
using Resources = Plugins.ApprovalRequests.Wpf.Properties.Resources;

namespace Plugins.ApprovalRequests.Wpf
{
    [Export(typeof(IPluginVirtualFolder))]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ApprovalRequestsVirtualFolderPlugin : AbstractVirtualFolderPlugin, IFolderDetailsHeaderViewOwner
    {
        private readonly NotificationObserver notificationObserver = new NotificationObserver();

        public sealed override string DisplayNameDetailedView => Resources.Text_ApprovalRequests;
        protected sealed override Bitmap GetImageTreeNode() => Resources.VaultHeaderImage;
        protected sealed override Bitmap GetImageDetailedView() => Resources.ApprovalRequests;
        public sealed override int DisplayPriority => 10;

        protected override UserControl CreateView()
        {
            return new ApprovalRequestsView();
        }

        protected override AbstractVirtualFolderViewModel CreateViewModel()
        {
            return new ApprovalRequestsViewModel(VirtualFolders.ApprovalRequests.ToString());
        }

        /// <summary>
        /// The cast needs RequestManager to be the ApprovalRequestsViewModel made by
        /// CreateViewModel; any other type throws InvalidCastException.
        /// </summary>
        protected override IView CreateHeaderView()
        {
            return ((ApprovalRequestsViewModel)RequestManager).HeaderModel;
        }

        public ApprovalRequestsVirtualFolderPlugin()
        {
            notificationObserver.OnNotificationReceive += OnNotificationReceived;
            NotificationManager.Instance.Subscribe(notificationObserver);
        }

        protected sealed override string TreeNodeDisplayName => Resources.TreeNodeText_ApprovalRequests;
        /// <summary>
        /// Yields null when HeaderView does not implement IFolderDetailsHeaderView.
        /// </summary>
        IFolderDetailsHeaderView IFolderDetailsHeaderViewOwner.HeaderView => HeaderView as IFolderDetailsHeaderView;

        /// <summary>
        /// Notifications of other types or commands, and any that arrive while the folder is
        /// hidden, are ignored.
        /// </summary>
        private void OnNotificationReceived(object sender, Notification e)
        {
            if (IsVisible && e.Type == NotificationTypes.NotificationTypes_Gui &&
                e.Command == "RefreshApprovalRequests")
            {
                RequestManager.Refresh();
            }
        }
    }
}
