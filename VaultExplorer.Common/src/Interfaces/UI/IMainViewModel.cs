using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using RT_ClientServerInterface;
using Rt_EDMS;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.NotificationEntities;

namespace VaultExplorer.Common.Interfaces.UI
{
    /// <summary>
    /// The explorer's main view as its presenter drives it (321's MainViewModel): the vaults'
    /// drop-down, the tabs and plug-ins, the views shown in the folder pane, the tree, the path and
    /// history navigation, the layout kept in the options, and the events it raises.
    /// </summary>
    public interface IMainViewModel : INotifyPropertyChanged
    {
        string Name { get; set; }

        bool Visible { get; set; }

        bool IsHandleCreated { get; }

        bool IsCompactMode { get; set; }

        IEDMS_Vault CurrentVault { get; set; }

        IFolderViewMain FolderView { get; set; }

        IPathNavigator Breadcrumb { get; }

        IHistoryNavigation HistoryNavigation { get; }

        ITreePresenter TreePresenter { get; }

        event EventHandler OnLoadCustom;
        event EventHandler OnError;
        event EventHandler HandleCreated;
        event EventHandler OnRefreshRequest;
        event EventHandler OnRefreshCurrentPresenter;
        event EventHandler<MoveFoldersEventArgs> OnMoveFolders;
        event EventHandler<VaultItemSelectedEventArgs> OnVaultSelectionChange;
        event Action<IAggregatorPlugin, ViewActionArg> OnViewAction;
        event Action<IAggregatorPlugin> OnSwitchPlugin;
        event Action<IView> FolderViewChanged;

        IAggregatorPlugin GetCurrentPlugin();

        IAggregatorPlugin GetCurrentTabPlugin();

        object Invoke(Delegate methodInvoker);

        void ShowDefaultView();

        void ShowTab(string nodeName = "");

        void ShowView(IView view);

        void ShowViewHeader(IViewWithHeaderPanel view);

        void AddMainTab(IAggregatorPlugin pluginsAggregator, string id);

        void AddHeaderPluginControl(IView view);

        void ExecuteWhenFoldersViewLoaded(Action action);

        void ClearHistoryNavigation();

        void OnFinishLoading();

        /// <summary>Lays the view out for the panels the next time it shows.</summary>
        void QueueActionOnShow(TVaultExplorerPanelsSet panels);

        /// <summary>Shows the folder details again (cleared first when no vault is current).</summary>
        void Refresh();

        bool Focus();

        void InitializeVaultsDropDown(IEnumerable<IEDMS_Vault> allVaults, object argument = null);

        bool VaultItemsContains(string vaultGUID);

        void TriggerVaultSelection(string vaultGuid, object argument);

        void SetSearchProvider(string genericSearchId, IVaultExplorerSearchProvider searchProvider);

        void NotifyFromVault(Notification notification);

        void NotifyFromSystem(ITypedNotification notification);

        void SavePreferences(IOptionsWriter writer, string iniSection, bool isDebugPrintIniData);

        void LoadPreferences(IOptionsReader reader, string iniSection, bool isModal, bool isDumpDebugInfo);

        void SuspendLayout();

        void ResumeLayout();

        IProjectDetailsControl CreateProjectDetailsControl();

        ILibraryHealth CreateLibraryHealthControl();

        IFolderMenuBuilder CreateFolderMenuBuilder();
    }

    /// <summary>The path box above the tree: the path shown, its history, and what a typed path does.</summary>
    public interface IPathNavigator
    {
        string Path { get; set; }

        IList<string> History { get; set; }

        Func<string, bool> PathChanged { get; set; }

        Action<string> ShowTab { get; set; }
    }

    /// <summary>Makes the navigation command of a path typed in the path box.</summary>
    public interface INavigationUrlGenerator
    {
        string GenerateNavigationUrl(string visiblePath = "");
    }

    /// <summary>A plug-in that searches the text typed in the path box.</summary>
    public interface IVaultExplorerSearchProvider
    {
        void Search(string genericSearchId, string text);
    }

    /// <summary>The back and forward history of the folders, revisions and searches visited.</summary>
    public interface IHistoryNavigation
    {
        event EventHandler<HistorySelectionEventArgs> OnHistorySelection;

        void AddFolder(string vaultId, IULB_Folder folder);

        void AddRevision(string vaultId, IULB_ItemRevision revision);

        void AddSearch(string vaultId, string caption, string path, string contentTypeGuid = null);

        void ClearHistory();

        IList GetHistory();

        void SetHistory(IList history);
    }

    /// <summary>The tree's folder context menu.</summary>
    public interface IFolderMenuBuilder
    {
        IPluginFolderProperties FolderProperties { get; set; }

        event EventHandler OnRefreshVault;

        event EventHandler RefreshLibraryHealthClick;

        void Initialize(IList<ITreeNode> selection, ITreeNode focusedNode, IEDMS_Vault vault, bool isModal);

        void Show(int x, int y);

        void CommandAddTopFolderBase(string folderType, IEDMS_Vault currentVault);
    }

    /// <summary>A managed project's page, shown for a project folder.</summary>
    public interface IProjectDetailsControl : IView, INotifyPropertyChanged
    {
        bool ShowProjectDetails { get; set; }

        Action<IULB_Folder> OnProjectDeleted { get; set; }

        Action<IULB_Folder> OnProjectCloned { get; set; }

        IEDM_AsyncContext Context { get; set; }

        IULB_Folder Folder { get; set; }

        Dictionary<string, string> SettingOptions { get; }

        string Init(IEDMS_Vault vault, IULB_Folder folder, IEDM_AsyncContext context);

        void SetState(string projectGuid, IULB_Folder folder, bool forced = false);

        void ResetView();
    }

    /// <summary>The library health dashboard, shown for its virtual folder.</summary>
    public interface ILibraryHealth : IView
    {
        void Init(IEDMS_Vault vault);

        void Show(IEDMS_Vault vault);

        void ResetCachedData(bool clearFoundLibraryName = false);

        void RefreshView();
    }
}
