using System;
using System.Drawing;
using Rt_EDMS;
using VaultExplorer.Common.EventArguments;

namespace VaultExplorer.Common.Interfaces.UI
{
    /// <summary>
    /// The explorer's folder tree as the presenter drives it: the vault's folders fetched, the
    /// plug-ins' virtual folders added, a folder selected by GUID or path, folders added, moved and
    /// removed, and the tree's events.
    /// </summary>
    public interface ITreePresenter
    {
        IEDMS_Vault CurrentVault { get; set; }

        IULB_Folder SelectedFolder { get; }

        ITreeView TreeView { get; }

        bool IsFetchingFolders { get; }

        bool ShowTopNode { get; set; }

        event EventHandler OnEmptyAction;

        event EventHandler OnSuspendCommandsAction;

        event EventHandler OnResumeCommandsAction;

        event EventHandler OnFinishLoadingTree;

        event EventHandler OnAppendPluginsToTree;

        event EventHandler OnShowDefaultView;

        event EventHandler<TreeEventArgs> OnRightClick;

        event EventHandler<TreeEventArgs> OnSelectionChanged;

        void Initialize();

        void BeginFetchFolders(IEDM_AsyncContext context, bool forceRefresh);

        void SetForceFetchData();

        void WaitForData(int seconds);

        void ClearTree();

        void ShowMessage(string text = "", string actionText = "");

        void RegisterVirtualFolder(string displayName, string id, Bitmap image, bool addAtBeginning = false, object tag = null);

        void StartLoadingFolder();

        void FinishedLoadingFolder();

        string SelectedNodePath();

        bool SelectFolder(string selectedFolderGuid, IEDM_AsyncContext context = null, bool selectFirstNode = false);

        bool SelectFolderByPath(string path);

        bool AddFolder(IULB_Folder folder);

        void RemoveFolder(IULB_Folder folder);

        void RemoveTreeNode(string folderGuid, bool searchSubFolders = false);

        void MoveNodes(MoveFoldersEventArgs e);

        /// <summary>Shows a plug-in's virtual folder again (its name), adding it when missing.</summary>
        void RefreshTreeNode(IPluginVirtualFolder plugin);
    }
}
