using System;
using Rt_EDMS;
using VaultExplorer.Common.NotificationEntities;

namespace VaultExplorer.Common.EventArguments
{
    /// <summary>
    /// The vault state the host asks an explorer to show (SetState_Vault): wait for it or not, the
    /// vault, the folder to focus, the item and revision, the page and page size, and whether the
    /// items are filtered.
    /// </summary>
    public class VaultStateEventArg : EventArgs
    {
        public bool Wait { get; set; }

        public string VaultGUID { get; set; }

        public string FocusFolderGUID { get; set; }

        public string ItemGUID { get; set; }

        public string RevisionGUID { get; set; }

        public int PageInFolder { get; set; }

        public int PageSize { get; set; }

        public bool Filtered { get; set; }

        public VaultStateEventArg Clone() => (VaultStateEventArg)MemberwiseClone();
    }

    /// <summary>An explorer's selection: the folder, and the revision notification of the item and revision selected.</summary>
    public class VaultSelectionEventArgs : EventArgs
    {
        public IULB_Folder SelectedFolder { get; set; }

        public Notification SelectedRevisionNotification { get; set; }
    }

    /// <summary>
    /// The paging of a folder's items: a page asked for relative to the one shown (DeltaPage), or a
    /// page loaded (which page, from 0, how many items the folder and the page hold).
    /// </summary>
    public class PagingEventArgs : EventArgs
    {
        public int DeltaPage { get; set; }

        public int CurrentPage { get; set; }

        public int TotalItemsCount { get; set; }

        public int CurrentPageAmountItems { get; set; }
    }

    /// <summary>The folder view's options changed: the aspect (view) now shown.</summary>
    public class FolderSettingsEventArgs : EventArgs
    {
        public string AspectName { get; set; }
    }

    /// <summary>The host asks the explorer to show a revision aspect.</summary>
    public class AspectUpdateEventArgs : EventArgs
    {
        public string AspectName { get; set; }
    }

    /// <summary>Folders an aspect changed, to be read again (the notification adds their GUIDs to a list).</summary>
    public class AddFolderListToForceRefreshEventArgs : EventArgs
    {
        public VaultExplorer.Aspect.Interfaces.IVEN_AddFolderListToForceRefresh SelectedItem { get; set; }
    }
}
