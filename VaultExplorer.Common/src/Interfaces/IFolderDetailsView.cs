using System;
using System.Collections.Generic;
using Rt_EDMS;
using VaultExplorer.Common.Entities.SDK.FolderEntities;
using VaultExplorer.Common.EventArguments;

namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The details pane of a folder (the folder view's upper part) as the explorer's presenter
    /// drives it: the folder it shows, its frame and header, the selection, the paging, the user's
    /// browse options, a virtual folder's view shown in it.
    /// </summary>
    public interface IFolderDetailsView : IFolderDetailsHeaderViewOwner
    {
        IULB_Folder CurrentFolder { get; }

        bool IsModal { get; set; }

        FolderDetailsFrame FolderDetailsFrame { get; set; }

        int DefaultPageSize { get; }

        rt_basic.IInterfaceList GetSelectedItems { get; }

        rt_basic.IInterfaceList GetSelectedRevisions { get; }

        IULB_Item GetSelectedItem { get; }

        IULB_ItemRevision GetSelectedRevision { get; }

        /// <summary>Raised when the user asks for another page (DeltaPage pages on).</summary>
        event EventHandler<PagingEventArgs> OnPageChange;

        event EventHandler<FolderSettingsEventArgs> OnViewOptionsChanged;

        /// <summary>
        /// Shows the vault's folder (none: nothing) for the navigation context, with the folder's
        /// settings (name to value); whether a load was started that ends later.
        /// </summary>
        bool SetState(IEDMS_Vault vault, IULB_Folder folder, IEDM_AsyncContext context, Dictionary<string, string> settings = null);

        /// <summary>Shows the folder again.</summary>
        void Refresh();

        /// <summary>Forgets the vault and folder shown (the user signed out).</summary>
        void Reset();

        void ShowEmptyMessage(bool show);

        void SetStatePaging(int currentPage, int pageSize, int totalItemsCount, int currentPageItemsCount);

        /// <summary>Writes the user's browse options (all pages, hidden items, latest revisions) into the context.</summary>
        void SaveUserDefinedBrowseItemsOptions(IEDM_AsyncContext context);

        /// <summary>Takes the user's browse options from the context.</summary>
        void LoadUserDefinedBrowseItemsOptions(IEDM_AsyncContext context);

        /// <summary>Shows the folder's own items again (no virtual folder's view).</summary>
        void ActivateDefaultView();

        void ClearCache();

        /// <summary>Shows a virtual folder's view in the pane.</summary>
        void SetPlugin(IPluginVirtualFolderView plugin);

        void NotifyItemsDeleted(List<string> itemGuids);
    }

    /// <summary>A plug-in's virtual folder that brings its own view (shown in the folder pane) for a vault.</summary>
    public interface IPluginVirtualFolderView : IPluginVirtualFolder, IView
    {
        void SetState(IEDMS_Vault vault);
    }
}
