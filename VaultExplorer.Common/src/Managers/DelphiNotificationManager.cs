using System;
using VaultExplorer.Aspect.Interfaces;
using VaultExplorer.Common.Entities.SDK.FolderEntities;
using VaultExplorer.Common.Entities.SDK.Notifications;
using VaultExplorer.Common.Entities.SDK.RevisionEntities;
using VaultExplorer.Common.EventArguments;

namespace VaultExplorer.Common.Managers
{
    /// <summary>
    /// The manager of the notifications a folder's and a revision's aspects send through their
    /// frames: a page of items loaded becomes the explorer's paging, a list of folders to refresh
    /// is handed on, and an aspect with nothing to show asks for the empty view.
    /// </summary>
    public class DelphiNotificationManager : IVEN_Manager
    {
        public DelphiNotificationManager(FolderDetailsFrame folderDetailsFrame, RevisionDetailsFrame revisionDetailsFrame)
        {
            folderDetailsFrame.SetNotificationManager(this);
            revisionDetailsFrame.SetNotificationManager(this);
        }

        public event EventHandler<PagingEventArgs> OnPageChange;

        public event EventHandler OnEmptyView;

        public event EventHandler<AddFolderListToForceRefreshEventArgs> OnAddFolderListToForceRefresh;

        public void ReceiveNotification(IVaultExplorerNotification argNotification)
        {
            switch (argNotification)
            {
                case FolderItemsLoaded loaded:
                    OnPageChange?.Invoke(this, new PagingEventArgs
                    {
                        CurrentPage = loaded.CurrentPage,
                        TotalItemsCount = loaded.TotalItemsCount,
                        CurrentPageAmountItems = loaded.CurrentPageItemsCount,
                    });
                    if (loaded.TotalItemsCount == 0)
                    {
                        OnEmptyView?.Invoke(this, EventArgs.Empty);
                    }

                    break;
                case IVEN_AddFolderListToForceRefresh folders:
                    OnAddFolderListToForceRefresh?.Invoke(this, new AddFolderListToForceRefreshEventArgs { SelectedItem = folders });
                    break;
            }
        }
    }
}
