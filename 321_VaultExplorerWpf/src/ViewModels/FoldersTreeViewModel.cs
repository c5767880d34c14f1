/*
 * Shows the vault's folder hierarchy as a tree view model. BeginFetchFolders asks the current
 * vault for all folders asynchronously. The callback runs on the UI dispatcher, where it clears
 * and refills Folders, adds virtual folders, restores the selection from the request context or
 * from saved user preferences, and raises completion events. Folders holds every node in one flat
 * list, with the hierarchy kept through ParentNode and Children. Selection changes flow through
 * TrySelectFolder into the OnPropertyChanged override, which builds a navigation context and
 * raises OnSelectionChanged. Drag and drop either rewrites sibling weights to reorder folders,
 * reparents folders, or moves items into a folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using DXP;
using VaultExplorer.Common;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Managers.FolderCache;
using EDMS = VaultExplorer.Common.Utils.EDMS;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Services;
using VaultExplorer.Common.Wpf.Classes;
using VaultExplorer.Common.Wpf.Commands;
using VaultExplorer.Common.Wpf.Interfaces;
using VaultExplorer.Common.Wpf.ViewModels.MenuItems;
using VaultExplorer.Common.Entities.SDK;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Enums;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Interfaces.UI;
using VaultExplorer.Wpf.Extensions;
using VaultExplorer.Wpf.Properties;
using Helpers = VaultExplorer.Common.Utils.Helpers;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;
using TreeNodeExtensions = VaultExplorer.Wpf.Extensions.TreeNodeExtensions;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows.Threading;

namespace VaultExplorer.Wpf.ViewModels
{
    public partial class FoldersTreeViewModel : NotifyPropertyChangedBase, ICustomSortHandler, ICustomNodeExpandCollapse, ITreePresenter, ITreeView
    {
        /// <summary>
        /// String form of the advanced search virtual folder id. IsAdvancedSearchNode compares
        /// folder GUIDs against it, ignoring case.
        /// </summary>
        private static readonly string advancedSearchFolderID = VirtualFolders.AdvancedSearchFolder.ToString();

        #region Constants->Private
        /// <summary>
        /// Threshold in milliseconds for selection timing analytics. ForceSelectFolder reports a
        /// selection that takes 350 ms and ignores one that takes 150 ms.
        /// </summary>
        private const int SelectFolderMinTimeMs = 200;
        /// <summary>
        /// GUID given to the synthetic "Top" root folder. MoveFolders resolves a drop on this id to
        /// that root.
        /// </summary>
        public const string TopNodeID = "-TOP_NODE-";
        #endregion
        #region Variables->Private
        /// <summary>
        /// Filled by MEF composition and stays null until then. Expand/collapse persistence and
        /// selection restore call it without a null check, so they need composition to have run
        /// first.
        /// </summary>
        [Import]
        private IUserVaultPreferencesService userStateManager;
        /// <summary>
        /// While busy, NodeStateChange skips its per-node save. Bulk expand and collapse then write
        /// the preferences once, inside their own busy block.
        /// </summary>
        private readonly BusyMonitor expandNodesMonitor = new();
        /// <summary>
        /// While busy, the custom sort handler does not record the sort direction. UpdateOrder's
        /// internal ascending sort therefore leaves the user's grid direction untouched.
        /// </summary>
        private readonly BusyMonitor skipSaveSortOrderMonitor = new();
        private readonly MenuItemViewModel addTopLevelFolder = new MenuItemViewModel { IsCheckable = false, IsChecked = false };

        /// <summary>
        /// Result of the latest folder fetch. A new fetch cancels it if it is still running, and it
        /// is copied into selection, right-click and completion event args.
        /// </summary>
        private IULB_FoldersResult foldersResult;
        /// <summary>
        /// The context passed to BeginFetchFolders, stored before null is replaced with a fresh
        /// context. It is used for right-click args, as a fallback when the result carries no
        /// context, and is stripped of focus parameters after the fetch.
        /// </summary>
        private IEDM_AsyncContext lastContext;
        /// <summary>
        /// Set only for the duration of the TrySelectFolder call inside SelectFolder. During that
        /// call OnPropertyChanged merges it into the new navigation context.
        /// </summary>
        private IEDM_AsyncContext changedFolderSelectionContext;
        /// <summary>
        /// One-shot flag: the next BeginFetchFolders adds a force refresh and then resets it to
        /// false.
        /// </summary>
        private bool forceFetchData;
        private VaultFolderWrapper selectedFolder;
        private VaultFolderWrapper rootFolder;
        private bool isFetchingFolders;
        /// <summary>
        /// Last Hrid sort direction seen by the grid. It decides whether a drop above or below a
        /// row shifts the target index in UpdateOrder.
        /// </summary>
        private bool isHridSortOrderAscending;
        /// <summary>
        /// Serializes the body of the fetch callback so two results cannot refill Folders at the
        /// same time.
        /// </summary>
        private readonly object lockFinishFetchFolders = new();
        private string messagePanelDisplayText;
        private double width;
        private VaultFolderWrapper focusedFolder;
        private bool insertRowsBeforeOrAfterSupported;
        private bool isActive;
        private bool allExpanded;
        private bool isHotFixForDxDragDropErrorDisabled = true;
        private ITreeNode expandNodeSubTree;
        #endregion
        #region Properties->Private
        /// <summary>
        /// Queries the preferences service on every read, so it needs both CurrentVault and
        /// userStateManager to be set.
        /// </summary>
        private List<string> ExpandedFolders => userStateManager.GetAllExpandedFolderGuids(CurrentVault.GetVaultGUID());
        #endregion
        #region Properties->Public

        public IEDMS_Vault CurrentVault { get; set; }
		#endregion

		#region Events->Public

		public event EventHandler<TreeEventArgs> OnFinishFetchingData;

        #endregion
        #region Properties->Public

        /// <summary>
        /// Flat collection of every node. Moved folders are added both to their parent's Children
        /// and to this list.
        /// </summary>
        public ObservableCollectionEx<VaultFolderWrapper> Folders { get; } = new();

        public double Width
        {
            get => width;
            set => Set(ref width, value);
        }

        /// <summary>
        /// The setter goes through TrySelectFolder, which clears the previous folder's loading flag
        /// and keeps the advanced search node from replacing an existing selection.
        /// </summary>
        public VaultFolderWrapper SelectedFolder
        {
            get => selectedFolder;
            set => TrySelectFolder(value);
        }

        public VaultFolderWrapper FocusedFolder
        {
            get => focusedFolder;
            set => Set(ref focusedFolder, value);
        }

        public bool FoldersExist => Folders.Any();

        public string MessagePanelDisplayText
        {
            get => messagePanelDisplayText;
            set => SetAndNotifyChangedProperties(ref messagePanelDisplayText, value, nameof(MessagePanelDisplayText), nameof(IsAddFolderLinkActive));
        }

        public bool IsFetchingFolders
        {
            get => isFetchingFolders;
            set => SetAndNotifyChangedProperties(ref isFetchingFolders, value, nameof(IsFetchingFolders), nameof(IsAddFolderLinkActive));
        }

        /// <summary>
        /// True only when a vault is set, no fetch is running and the tree is empty. The
        /// constructor's CollectionChanged handler re-raises it whenever Folders changes.
        /// </summary>
        public bool IsAddFolderLinkActive => CurrentVault != null && !isFetchingFolders && !Folders.Any();

        public ObservableCollectionEx<VaultFolderWrapper> SelectedFolders { get; } = new();

        public bool IsHotFixForDxDragDropErrorDisabled
        {
            get => isHotFixForDxDragDropErrorDisabled;
            set => Set(ref isHotFixForDxDragDropErrorDisabled, value);
        }

        public bool InsertRowsBeforeOrAfterSupported
        {
            get => insertRowsBeforeOrAfterSupported;
            set => Set(ref insertRowsBeforeOrAfterSupported, value);
        }

        public bool IsActive
        {
            get => isActive;
            set => Set(ref isActive, value);
        }

        /// <summary>
        /// Returns the SDK folder held in Tag. It returns null for nodes whose Tag is not an
        /// IULB_Folder, such as the synthetic root, whose Tag is the string "Top".
        /// </summary>
        IULB_Folder ITreePresenter.SelectedFolder => SelectedFolder?.Tag as IULB_Folder;

        public bool AllExpanded
        {
            get => allExpanded;
            set => UnconditionalSet(ref allExpanded, value);
        }

        public ITreeNode ExpandNodeSubTree
        {
            get => expandNodeSubTree;
            set => UnconditionalSet(ref expandNodeSubTree, value);
        }

        public ObservableCollectionEx<MenuItemViewModelBase> SettingsMenuItems { get; } = new();

        public ITreeView TreeView => this;

        private bool showTopNode;

        public bool ShowTopNode
        {
            get => showTopNode;
            // Every assignment runs CheckTopNode, even if the value is unchanged.
            set
            {
                showTopNode = value;
                CheckTopNode();
            }
        }

        public ITreeNode SelectedNode => SelectedFolder;

        /// <summary>
        /// Both Nodes and Selection build a new list on each read, so changing the returned
        /// collection does not change the tree.
        /// </summary>
        public ICollection<ITreeNode> Nodes => Folders.Select<VaultFolderWrapper, ITreeNode>(n => n).ToList();
        public ICollection<ITreeNode> Selection => SelectedFolders.Select<VaultFolderWrapper, ITreeNode>(n => n).ToList();
        public ITreeNode FocusedNode => SelectedFolder;

        public ICommand InitializeContextMenuCommand { get; }

        public ICommand ContextMenuOpeningCommand { get; }

        public ICommand ContextMenuLoadedCommand { get; }

        public ICommand DropCommand { get; }

        public ICommand AllowDropCommand { get; }

        public ICommand AddFolderCommand { get; }
        #endregion

        /// <summary>
        /// Each event starts with an empty delegate, so raising it never finds a null handler list.
        /// </summary>
        public event EventHandler OnEmptyAction = delegate { };

        public event EventHandler OnSuspendCommandsAction = delegate { };

        public event EventHandler OnResumeCommandsAction = delegate { };

        public event EventHandler OnFinishLoadingTree = delegate { };

        public event EventHandler OnAppendPluginsToTree = delegate { };

        public event EventHandler OnShowDefaultView = delegate { };

        public event EventHandler<TreeEventArgs> OnRightClick = delegate { };

        public event EventHandler<TreeEventArgs> OnSelectionChanged = delegate { };

        /// <summary>
        /// Wires the grid and drop commands. ContextMenuLoadedCommand raises the resume event that
        /// pairs with the suspend event raised in DoInitializeContextMenu.
        /// </summary>
        public FoldersTreeViewModel()
        {
            InitializeContextMenuCommand = new GridEventCommand(DoInitializeContextMenu);
            ContextMenuOpeningCommand = new GridEventCommand(DoContextMenuOpening);
            ContextMenuLoadedCommand = new RelayCommand<object>(_ => OnResumeCommandsAction?.Invoke(this, EventArgs.Empty));
            AllowDropCommand = new RelayCommand<object>(DoAllowDrop);
            DropCommand = new RelayCommand<DrapDropParameters>(DoDrop);
            AddFolderCommand = new RelayCommand<object>(_ => OnEmptyAction?.Invoke(this, EventArgs.Empty));

            Folders.CollectionChanged += (s, e) =>
            {
                OnPropertyChanged(nameof(FoldersExist));
                OnPropertyChanged(nameof(IsAddFolderLinkActive));
            };
        }

        /// <summary>
        /// Custom comparison for the Hrid column. It returns false, leaving the result at -2, for
        /// any other field or for items that are not folder wrappers, so the grid's own sorting
        /// applies to them. Virtual folders come before real ones and are ordered by VirtualOrder.
        /// Real folders are compared by Weight when either weight is non-zero, otherwise by Hrid
        /// with the default string comparer.
        /// </summary>
        bool ICustomSortHandler.Handled(object item1, object item2, string fieldName, bool ascendingOrder, out int compareResult)
        {
            compareResult = -2;
            if (fieldName != "Hrid" || item1 is not VaultFolderWrapper folder1 || item2 is not VaultFolderWrapper folder2)
            {
                return false;
            }

            // The direction is recorded only outside UpdateOrder's internal sort, so the stored
            // value reflects the grid.
            if (!skipSaveSortOrderMonitor.IsBusy && isHridSortOrderAscending != ascendingOrder)
            {
                isHridSortOrderAscending = ascendingOrder;
            }

            if (folder1.IsVirtual || folder2.IsVirtual)
            {
                if (folder1.IsVirtual && folder2.IsVirtual)
                {
                    // Equal VirtualOrder values give 1, not 0. For example, orders 1 and 2 give -1
                    // ascending.
                    compareResult = folder1.VirtualOrder < folder2.VirtualOrder ? -1 : 1;
                }
                else
                {
                    compareResult = folder1.IsVirtual ? -1 : 1;
                }
                // Only the virtual-folder results are negated for descending order. In the example
                // above, descending gives 1. Weight and Hrid results are returned as computed.
                if (!ascendingOrder)
                {
                    compareResult = -compareResult;
                }
            }
            else if (folder1.Weight != 0 || folder2.Weight != 0)
            {
                // Example: weights 0 and 3 give -1, so an unweighted folder sorts before a
                // weighted sibling.
                compareResult = Comparer<int>.Default.Compare(folder1.Weight, folder2.Weight);
            }
            else
            {
                compareResult = Comparer<string>.Default.Compare(folder1.Hrid, folder2.Hrid);
            }
            return true;
        }

        /// <summary>
        /// Starts an asynchronous fetch of all vault folders. It does nothing if no vault is set.
        /// </summary>
        public void BeginFetchFolders(IEDM_AsyncContext context, bool forceRefresh)
        {
            if (CurrentVault == null)
            {
                return;
            }

            // Cancels a fetch still in flight so its callback cannot overwrite the newer result.
            if (foldersResult != null && !foldersResult.IsDone())
            {
                foldersResult.CancelCallback();
            }
            // IsFetchingFolders becomes true before ClearTree. Clearing SelectedFolder therefore
            // raises no selection event from OnPropertyChanged.
            IsFetchingFolders = true;
            ClearTree();
            ShowMessageIfNeed(Resources.Text_RetrievingFolders);
            // The caller's context is stored as given, even when null, before a fresh context is
            // substituted for the request.
            lastContext = context;

            if (context == null)
            {
                context = CurrentVault.CreateAsyncContext();
            }

            // A new callback object is created and subscribed for each fetch. The result arrives
            // in FetchFoldersCallbackOnRecieveResult.
            var fc = new AsyncCallbackDXP();
            fc.OnRecieveResult += FetchFoldersCallbackOnRecieveResult;
            var ssf = new TEDMS_VaultFlagSet();
            // An explicit refresh or a pending SetForceFetchData both add the force-refresh flag.
            // Helpers.GetVaultFlagsFromContext then combines these flags with the context.
            if (forceRefresh || forceFetchData)
            {
                ssf.Set(TEDMS_VaultFlag.edmsForceRefresh);
            }
            forceFetchData = false;
            foldersResult = CurrentVault.GetAllFolders(Helpers.GetVaultFlagsFromContext(context, ssf), fc, context);
        }

        /// <summary>
        /// Adds a virtual folder unless a node with exactly the same GUID exists. The match here
        /// uses ==, so it is case-sensitive. The new node is appended to the end of Folders.
        /// </summary>
        public void RegisterVirtualFolder(string displayName, string id, Bitmap image, bool addAtBeginning = false, object tag = null)
        {
            var folder = Folders.FirstOrDefault(i => i.Guid == id);
            // If folder already exists, just exit.
            if (folder != null)
            {
                return;
            }

            // CreateFolder uses the id as both the GUID and the folder type GUID, and uses the
            // display name as the HRID.
            VaultFolderWrapper cfolder = CreateFolder(displayName, id);
            Folders.Add(cfolder);
        }

        /// <summary>
        /// Does nothing while folders are being fetched or when nothing is selected.
        /// FinishedLoadingFolder follows the same rule.
        /// </summary>
        public void StartLoadingFolder()
        {
            if (!IsFetchingFolders && SelectedFolder != null)
            {
                SelectedFolder.IsLoading = true;
            }
        }

        public void FinishedLoadingFolder()
        {
            if (!IsFetchingFolders && SelectedFolder != null)
            {
                SelectedFolder.IsLoading = false;
            }
        }

        /// <summary>
        /// A null folder gives a null GUID, which DeleteFolder rejects without changing anything.
        /// </summary>
        public void RemoveFolder(IULB_Folder folder)
        {
            DeleteFolder(Folders, folder?.GetGUID());
        }

        /// <summary>
        /// If a folder with this GUID already sits under the same parent (parent compared ignoring
        /// case), it is selected and the call reports success. If it sits under a different parent,
        /// the call returns false and does not move it. A new folder is added and selected.
        /// </summary>
        public bool AddFolder(IULB_Folder folder)
        {
            VaultFolderWrapper existingFolder = FindFolder(Folders, folder.GetGUID());
            if (existingFolder != null)
            {
                if (string.Equals(existingFolder.ParentGuid, folder.GetParentFolderGUID(), StringComparison.OrdinalIgnoreCase))
                {
                    SelectFolder(folder.GetGUID());
                    return true;
                }

                return false;
            }

            return AddFolder(folder, true);
        }
        /// <summary>
        /// Adds the folder only when its parent is already in the tree. The accessor passed to
        /// LoadFromFolder returns this one folder for a count of 1. A folder whose parent is not
        /// found is not added, and the call returns false.
        /// </summary>
        public bool AddFolder(IULB_Folder folder, bool selectAdded)
        {
            VaultFolderWrapper parentFolder = FindFolder(Folders, folder.GetParentFolderGUID());
            if (parentFolder != null)
            {
                LoadFromFolder(1, i => folder, parentFolder, CurrentVault);
                if (selectAdded)
                {
                    SelectFolder(folder.GetGUID());
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Blocks until the current fetch finishes or the given time passes. Does nothing if no
        /// fetch has started.
        /// </summary>
        public void WaitForData(int seconds)
        {
            foldersResult?.WaitUntilDone(seconds);
        }

        public void RemoveTreeNode(string folderGuid, bool searchSubFolders = false)
        {
            DeleteFolder(Folders, folderGuid);
        }

        /// <summary>
        /// Returns the selected folder's Location without its trailing separator, so "A\B\" becomes
        /// "A\B". Returns an empty string when nothing is selected.
        /// </summary>
        public string SelectedNodePath()
        {
            return SelectedFolder?.Location.TrimEnd(Path.DirectorySeparatorChar) ?? string.Empty;
        }

        /// <summary>
        /// First looks for a folder whose Location equals the path, ignoring case. Otherwise it
        /// walks the path one segment at a time: each level needs a folder whose Hrid matches the
        /// segment and whose Location matches the accumulated Path.Combine value. The walk then
        /// descends into that folder's Children.
        /// </summary>
        public bool SelectFolderByPath(string path)
        {
            IEnumerable<VaultFolderWrapper> folders = Folders;
            if (!string.IsNullOrWhiteSpace(path) && folders.Any())
            {
                int pathSeparatorNumber = 0;
                string[] pathArray = null;

                var folder = folders.FirstOrDefault(f => string.Equals(f.Location, path, StringComparison.CurrentCultureIgnoreCase));
                VaultFolderWrapper previousFolder = null;
                if (folder == null)
                {
                    pathArray = path.Split(Path.DirectorySeparatorChar);
                    string currentLevelLocation = string.Empty;
                    for (; pathSeparatorNumber < pathArray.Length; pathSeparatorNumber++)
                    {
                        string currentFolderName = pathArray[pathSeparatorNumber];
                        currentLevelLocation = Path.Combine(currentLevelLocation, currentFolderName);
                        folder = folders.FirstOrDefault(f => string.Equals(f.Hrid, currentFolderName, StringComparison.CurrentCultureIgnoreCase) && string.Equals(f.Location, currentLevelLocation, StringComparison.CurrentCultureIgnoreCase));
                        if (folder == null)
                        {
                            break;
                        }
                        folders = folder.Children;
                        previousFolder = folder;
                    }
                }

                // Reached when either the exact Location match or the full segment walk found a
                // folder. The deepest match becomes the selection.
                if (folder != null)
                {
                    // Equal path -> select most deepest folder
                    SelectedFolder = folder;
                    return true;
                }

                // Only the last segment is missing. For "Parts\Resistors\R1" with "R1" not found,
                // 3 - 2 = 1, so "R1" is looked up as an item HRID. If two or more segments are
                // missing, or the first one is, the method returns false.
                if (previousFolder != null && pathArray.Length - pathSeparatorNumber == 1)
                {
                    string searchedFolderName = pathArray[pathSeparatorNumber];
                    IULB_ItemsResult result = CurrentVault.GetItemsByHRID(searchedFolderName, new TEDMS_GetOptionSet(TEDMS_GetOption.GET_OPTION_INCLUDE_FOLDER_PATH), new TEDMS_VaultFlagSet(new[] { default(TEDMS_VaultFlag) }), null, null);
                    IULB_ItemRevision itemRevision = null;
                    if (result.GetResult().GetSuccess() && (itemRevision = result.GetFirstItemRevision()) != null)
                    {
                        // Navigates the named server panel to the item's folder, item and
                        // revision. The method reports success only if that panel exists.
                        var panel = GlobalVars.Client.GetServerViewFromName("Vault Explorer") as IReleaseVaultPanelView;
                        panel?.SetState_Vault(true, CurrentVault.GetVaultGUID(), itemRevision.GetFolderGUID(), itemRevision.GetItemGUID(), itemRevision.GetGUID());
                        return panel != null;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Raises the same empty-tree action as AddFolderCommand.
        /// </summary>
        public void Initialize()
        {
            OnEmptyAction?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The selection is cleared before the nodes. While no fetch is running, setting
        /// SelectedFolder to null goes through OnPropertyChanged and raises a selection event for
        /// an empty selection. Folders is then cleared with change events suppressed.
        /// </summary>
        public void ClearTree()
        {
            SelectedFolders.Clear();
            SelectedFolder = null;

            using (Folders.DeclareSuppressChangeEventsBlock())
            {
                Folders.Clear();
            }
        }

        public void ShowMessage(string text = "", string actionText = "")
        {
            ShowMessageIfNeed(text);
        }

        /// <summary>
        /// Persists one node's expand state unless a bulk expand or collapse is running, or no
        /// vault is set.
        /// </summary>
        public void NodeStateChange(ITreeNode vaultFolderWrapper)
        {
            if (expandNodesMonitor.IsBusy || CurrentVault == null)
            {
                return;
            }

            var vaultGuid = CurrentVault.GetVaultGUID();
            userStateManager.Save(vaultGuid, vaultFolderWrapper);
        }

        /// <summary>
        /// Returns false for a blank GUID. It also returns false when the folder is already in
        /// SelectedFolders, unless the context asks for a force refresh.
        /// </summary>
        public bool SelectFolder(string selectedFolderGuid, IEDM_AsyncContext context = null, bool selectFirstNode = false)
        {
            if (string.IsNullOrWhiteSpace(selectedFolderGuid))
            {
                return false;
            }

            var isForceRefresh = Helpers.ContainsForceRefresh(context);
            if (!isForceRefresh && SelectedFolders.Any(f => string.Equals(f.Guid, selectedFolderGuid, StringComparison.OrdinalIgnoreCase)))
            {
                // Already selected
                return false;
            }

            var desiredFolder = FindFolder(Folders, selectedFolderGuid);

            // The result is true whenever the folder was found or selectFirstNode was requested,
            // even if the selection did not actually change.
            bool selected = false;
            if (desiredFolder != null)
            {
                // Exposes the caller's context to OnPropertyChanged only while TrySelectFolder
                // runs, then clears it so later selections do not inherit it.
                changedFolderSelectionContext = context;
                selected = TrySelectFolder(desiredFolder);
                changedFolderSelectionContext = null;
            }
            else if (selectFirstNode)
            {
                selected = TrySelectFolder(Folders.FirstOrDefault());
            }

            // On a force refresh where the selection did not change, listeners still receive a
            // selection event carrying the caller's context.
            if (!selected && isForceRefresh)
            {
                FireSelectionChanged(Selection, context);
            }

            return desiredFolder != null || selectFirstNode;
        }

        public void SetForceFetchData()
        {
            forceFetchData = true;
        }

        public void MoveNodes(MoveFoldersEventArgs e)
        {
            MoveFolders(e.FoldersGuids, e.ParentFolderGuid);
        }

        /// <summary>
        /// Only the VaultFolderWrapper nodes in the list are moved. Any other node types are
        /// dropped.
        /// </summary>
        public void MoveNodes(IList<ITreeNode> transferedNodes, string parentNode)
        {
            List<VaultFolderWrapper> folderWrappers = transferedNodes.OfType<VaultFolderWrapper>().ToList();
            MoveFolders(folderWrappers, parentNode);
        }

        /// <summary>
        /// Which step runs depends on which nodes are null. If both are null, the folder is loaded
        /// as a top-level node. If only the parent is given, the folder is added under it without
        /// selecting it. If only the current node is given, the folder is updated in place. If both
        /// are given, only the final reselection runs. That reselection sets SelectedFolder to null
        /// when the GUID is not found.
        /// </summary>
        public void UpdateNode(ITreeNode currentNode, ITreeNode parentNode, IULB_Folder folder, bool autoSelect)
        {
            if (currentNode == null && parentNode == null)
            {
                LoadFromFolder(1, i => folder, null, CurrentVault);
            }

            if (currentNode == null && parentNode != null)
            {
                AddFolder(folder, false);
            }

            if (currentNode != null && parentNode == null)
            {
                UpdateFolder(Folders, folder);
            }

            SelectedFolder = FindFolder(Folders, folder.GetGUID());
        }

        /// <summary>
        /// The busy block stops per-node saves while AllExpanded changes. The preferences then
        /// store an empty set of expanded nodes. The vault GUID is null when no vault is set.
        /// </summary>
        public void CollapseAll()
        {
            using (expandNodesMonitor.DeclareBusyBlock())
            {
                AllExpanded = false;
                var vaultGuid = CurrentVault?.GetVaultGUID();
                userStateManager.Save(vaultGuid, Enumerable.Empty<ITreeNode>());
            }
        }

        /// <summary>
        /// Because Folders is flat, this saves the state of every node in the tree.
        /// </summary>
        public void ExpandAll()
        {
            using (expandNodesMonitor.DeclareBusyBlock())
            {
                AllExpanded = true;
                var vaultGuid = CurrentVault?.GetVaultGUID();
                userStateManager.Save(vaultGuid, Folders.OfType<ITreeNode>().ToArray());
            }
        }

        /// <summary>
        /// Uses the given node or, if none is given, the selection. This local rootFolder hides the
        /// field of the same name that holds the synthetic root. The view reacts to
        /// ExpandNodeSubTree, and then all node states are saved once.
        /// </summary>
        public void ExpandSubtree(ITreeNode node = null)
        {
            var rootFolder = node as VaultFolderWrapper ?? SelectedFolder;
            using (expandNodesMonitor.DeclareBusyBlock())
            {
                ExpandNodeSubTree = rootFolder;
                var vaultGuid = CurrentVault?.GetVaultGUID();
                userStateManager.Save(vaultGuid, Folders.OfType<ITreeNode>().ToArray());
            }
        }

        /// <summary>
        /// Needs either a node or a current selection, because the subtree is enumerated without a
        /// null check. Every node in the subtree is collapsed, including the root.
        /// </summary>
        public void CollapseSubtree(ITreeNode root = null)
        {
            var rootFolder = root as VaultFolderWrapper ?? SelectedFolder;
            using (expandNodesMonitor.DeclareBusyBlock())
            {
                foreach (ITreeNode node in rootFolder.EnumerateSubTree())
                {
                    node.Expanded = false;
                }
                var vaultGuid = CurrentVault?.GetVaultGUID();
                userStateManager.Save(vaultGuid, Folders.OfType<ITreeNode>().ToArray());
            }
        }

        public IList<ITreeNode> GetSelectedFolders()
        {
            return SelectedFolders.OfType<ITreeNode>().ToList();
        }

        /// <summary>
        /// Entries that are not folder wrappers give a null GUID and are skipped by DeleteFolder.
        /// Events stay suppressed for the whole batch.
        /// </summary>
        public void DeleteNodes(IList<ITreeNode> list)
        {
            using (Folders.DeclareSuppressChangeEventsBlock())
            {
                foreach (ITreeNode selectedFolder in list)
                {
                    var guid = (selectedFolder as VaultFolderWrapper)?.Guid;
                    DeleteFolder(Folders, guid);
                }
            }
        }

        /// <summary>
        /// Reuses an outer suppression block when one is already active, as happens when
        /// MoveFolders calls this. Otherwise it opens its own block.
        /// </summary>
        public void DeleteNode(string guid, bool isNeedToSelect = true)
        {
            if (Folders.AreEventsSuppressed)
            {
                DeleteFolder(Folders, guid, isNeedToSelect);
                return;
            }

            using (Folders.DeclareSuppressChangeEventsBlock())
            {
                DeleteFolder(Folders, guid, isNeedToSelect);
            }
        }

        /// <summary>
        /// Expands or collapses every ancestor up to the top, but leaves the node itself unchanged.
        /// </summary>
        private void ExpandParentNode(ITreeNode folder, bool expand)
        {
            if (folder?.ParentNode != null)
            {
                folder.ParentNode.Expanded = expand;
                ExpandParentNode(folder.ParentNode, expand);
            }
        }

        /// <summary>
        /// Marks the event handled when the tree is empty or the focused node is the advanced
        /// search folder.
        /// </summary>
        private void DoContextMenuOpening(GridCommandParameterBase parameter)
        {
            if (parameter is GridCommandHandledParameter eventArgs)
            {
                eventArgs.Handled = !Folders.Any() || IsAdvancedSearchNode(FocusedFolder);                
            }
        }

        private void DoInitializeContextMenu(GridCommandParameterBase parameter)
        {
            // Commands are suspended before any check, even on paths that return early.
            // ContextMenuLoadedCommand resumes them.
            OnSuspendCommandsAction(this, EventArgs.Empty);

            if (parameter is GridCommandHandledParameter eventArgs)
            {
                eventArgs.Handled = !Folders.Any();

                if (eventArgs.Handled || IsAdvancedSearchNode(FocusedFolder))
                {
                    return;
                }

                var treeEventArgs = new TreeEventArgs
                {
                    Selection = Selection.ToList(),
                    Context = lastContext,
                    FoldersResult = foldersResult
                };

                OnRightClick?.Invoke(this, treeEventArgs);
            }
        }

        /// <summary>
        /// Scans only the given list, which covers every node when it is the flat Folders list.
        /// GUIDs match ignoring case, and the results follow list order rather than the order of
        /// guids.
        /// </summary>
        private IList<VaultFolderWrapper> FindFolders(IList<VaultFolderWrapper> folders, IList<string> guids)
        {
            var result = new List<VaultFolderWrapper>();

            foreach (var folder in folders)
            {
                if (guids.Contains(folder.Guid, StringComparer.OrdinalIgnoreCase))
                {
                    result.Add(folder);
                }
            }

            return result;
        }

        /// <summary>
        /// Resolves the target parent. The top-node id, or an empty id while the top node is shown,
        /// maps to the synthetic root. If the parent stays null, moved folders are re-added to
        /// Folders with no parent.
        /// </summary>
        private void MoveFolders(IList<VaultFolderWrapper> transferedFolders, string parentNodeGuid)
        {
            using (Folders.DeclareSuppressChangeEventsBlock())
            {
                var parentFolder = FindFolder(Folders, parentNodeGuid);
                if (parentFolder == null && IsRootNodeID(parentNodeGuid))
                {
                    parentFolder = GetRootFolder();
                }

                foreach (var transferedFolder in transferedFolders)
                {
                    // Each moved folder is looked up again by GUID, removed without reselection,
                    // given a new Location such as "Top\A", reparented, and added back to both the
                    // parent's Children and Folders.
                    VaultFolderWrapper folder = FindFolder(Folders, transferedFolder.Guid);
                    DeleteNode(folder.Guid, false);

                    folder.Location = GetFolderLocation(parentFolder, folder.Hrid);
                    folder.ParentNode = parentFolder;
                    parentFolder?.Children.Add(folder);
                    Folders.Add(folder);
                }
            }

            // For a single folder, the backing field is set and its change raised directly,
            // bypassing TrySelectFolder. For several folders, SelectedFolders is rebuilt from the
            // moved folders.
            if (transferedFolders.Count == 1)
            {
                selectedFolder = FindFolder(Folders, transferedFolders.First().Guid); // To avoid unnecessary fill the grid
                RaisePropertyChanged(nameof(SelectedFolder));
            }
            else if (transferedFolders.Count > 1)
            {
                SelectedFolders.Clear();
                foreach (var transferedFolder in transferedFolders)
                {
                    SelectedFolders.Add(transferedFolder);
                }
            }
        }

        private void MoveFolders(IList<string> transferedGuids, string parentNodeGuid)
        {
            var folders = FindFolders(Folders, transferedGuids);
            MoveFolders(folders, parentNodeGuid);
        }

        /// <summary>
        /// Removes the node from the flat list and then from its parent's Children. When the
        /// removed node was selected, a sibling is picked by position in the Hrid-sorted child
        /// list. Example: deleting selected B from A, B, C leaves A, C and selects index min(1, 1),
        /// so C. Deleting selected C selects B. Deleting an only child gives min(0, -1) = -1, so
        /// the parent is selected.
        /// </summary>
        private bool DeleteFolder(IList<VaultFolderWrapper> folders, string guid, bool isNeedToSelect = true)
        {
            bool isFolderRemoved = false;

            if (folders is null || string.IsNullOrWhiteSpace(guid))
            {
                return isFolderRemoved;
            }

            bool isCurrentSelectionDeleted = string.Equals(SelectedFolder?.Guid, guid, StringComparison.OrdinalIgnoreCase);

            VaultFolderWrapper folder = FindFolder(folders, guid);

            if (folder != null)
            {
                isFolderRemoved = folders.Remove(folder);
            }

            if (isFolderRemoved)
            {
                if (!string.IsNullOrWhiteSpace(folder.ParentGuid))
                {
                    VaultFolderWrapper parentFolder = FindFolder(folders, folder.ParentGuid);

                    if (parentFolder is not null)
                    {
                        // build children list
                        var childList = parentFolder.Children.OrderBy(f => f.Hrid).ToList();

                        // get index if it's current selection
                        int childIndex = isCurrentSelectionDeleted ? childList.IndexOf(folder) : -1;

                        // remove child from collection
                        if (parentFolder.Children.Remove(folder) && childIndex >= 0)
                        {
                            // remove child from list
                            childList.RemoveAt(childIndex);
                        }
                        else
                        {
                            isFolderRemoved = false;
                        }

                        // update folder if it's current selection
                        if (isCurrentSelectionDeleted && isNeedToSelect)
                        {
                            // calculate folder index, bringing it into the range of 0 to z-1, where z is a number of remaining children
                            childIndex = Math.Min(childIndex, childList.Count - 1);
                            SelectedFolder = (childIndex >= 0)
                                ? childList[childIndex]
                                : parentFolder;
                        }
                    }
                }
                else if (isCurrentSelectionDeleted && isNeedToSelect)
                {
                    SelectFirstFolderAvoidingVirtuals();
                }
            }

            return isFolderRemoved;
        }

        /// <summary>
        /// Refreshes the wrapper from the SDK folder. It then raises a context-less selection event
        /// so listeners reload the details.
        /// </summary>
        private void UpdateFolder(IList<VaultFolderWrapper> folders, IULB_Folder ulbFolder)
        {
            VaultFolderWrapper folder = FindFolder(Folders, ulbFolder.GetGUID());
            folder.Update(ulbFolder);
            FireSelectionChanged(Selection);
        }

        private bool IsAdvancedSearchNode(VaultFolderWrapper folder)
        {
            return string.Equals(folder?.Guid, advancedSearchFolderID, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// After the base notification, every property change recalculates the two drag-drop flags.
        /// Setting those flags re-enters this method under their own names, which match neither
        /// branch. A SelectedFolder change outside a fetch builds a context with
        /// Nav_ParentFolderGUID, merges in any selection context, notifies listeners and expands
        /// the ancestors.
        /// </summary>
        protected sealed override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            IsHotFixForDxDragDropErrorDisabled = !IsAdvancedSearchNode(FocusedFolder) && IsActive;
            InsertRowsBeforeOrAfterSupported = !string.Equals(SelectedFolder?.ContentTypeGUID, LibraryHealthViewModel.LibraryHealthFolderId);

            if (propertyName == "SelectedFolder" && !IsFetchingFolders && CurrentVault != null)
            {
                IEDM_AsyncContext context = CurrentVault.CreateAsyncContext();
                changedFolderSelectionContext?.MergeInto(context);
                context.SetParameter("Nav_ParentFolderGUID", SelectedFolder?.Guid ?? string.Empty);
                FireSelectionChanged(GetSelectedFolders(), context);
                ExpandParentNode(SelectedFolder, true);
            }
            else if (propertyName == "IsActive" && SelectedFolder == null && IsActive)
            {
                SelectedFolder = Folders.FirstOrDefault();
            }
        }

        /// <summary>
        /// Arguments that are not an IEDM_AsyncContext produce a null Context in the event args.
        /// </summary>
        private void FireSelectionChanged(IEnumerable<ITreeNode> selection, object argument = null)
        {
            OnSelectionChanged?.Invoke(this, new TreeEventArgs
            {
                Selection = selection.ToList(),
                Context = argument as IEDM_AsyncContext,
                FoldersResult = foldersResult,
                TreeRestored = this
            });
        }

        /// <summary>
        /// The folder id comes from the context, or else from the last folder saved in preferences.
        /// Because selectFirstNode is true, SelectFolder returns false only for a blank id or an
        /// already-selected folder. In the already-selected case, listeners are notified again with
        /// this context when a real folder is selected.
        /// </summary>
        private bool FocusedFolderFromContext(IEDM_AsyncContext context)
        {
            var folderStateGuid = userStateManager.GetFolderId(context, false);
            if (string.IsNullOrWhiteSpace(folderStateGuid))
            {
                //If context doesn't contain folder, we should use selected state from user preference(position at the folder saved the latest time)
                folderStateGuid = userStateManager.GetFolderGuid(CurrentVault.GetVaultGUID());
            }
            bool folderFromContextSelected = SelectFolder(folderStateGuid, context, true);
            if (!folderFromContextSelected)
            {
                bool nonVirtualSelected = SelectedFolders.Any(folder => !folder.IsVirtual);
                if (nonVirtualSelected)
                {
                    FireSelectionChanged(GetSelectedFolders(), context);
                    return folderFromContextSelected;
                }
            }

            // Any path that leaves nothing selected falls back to the first non-virtual folder.
            if (SelectedFolder == null)
            {
                SelectFirstFolderAvoidingVirtuals();
            }

            return folderFromContextSelected;
        }

        /// <summary>
        /// Removes the focus parameters from lastContext once the fetch has finished, so they do
        /// not stay on the stored context.
        /// </summary>
        private void ResetContextState()
        {
            if (lastContext == null)
            {
                return;
            }

            lastContext.RemoveParameter("Nav_FocusFolderGUID");
            lastContext.RemoveParameter("Nav_FocusItemGUID");
            lastContext.RemoveParameter("Nav_FocusRevisionGUID");
        }

        /// <summary>
        /// Builds a wrapper for a virtual folder from a new vault folder object. A display name of
        /// "X" gets Location "X\".
        /// </summary>
        private VaultFolderWrapper CreateFolder(string displayName, string id)
        {
            var folder = CurrentVault.CreateFolder();
            folder.SetGUID(id);
            folder.SetHRID(displayName);
            folder.SetFolderTypeGUID(id);

            var wrapper = new VaultFolderWrapper(folder);
            wrapper.Location = wrapper.Hrid + "\\";
            return wrapper;
        }

        /// <summary>
        /// An empty message is replaced by the no-folders text only when the tree is empty. Any
        /// other message is shown as given.
        /// </summary>
        private void ShowMessageIfNeed(string message)
        {
            if (string.IsNullOrEmpty(message) && !FoldersExist)
            {
                message = Resources.Text_NoFolderToDisplay;
            }
            MessagePanelDisplayText = message;
        }

        /// <summary>
        /// Dispatcher.Invoke runs the whole refill synchronously on the UI thread. ClearTree runs
        /// while IsFetchingFolders is still true, so no selection event fires. OnFinishFetchingData
        /// is raised before the tree is refilled, and its Selection holds the SelectedFolder value
        /// read after ClearTree.
        /// </summary>
        private void FetchFoldersCallbackOnRecieveResult(object sender, AsyncCallbackEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                ClearTree();
                lock (lockFinishFetchFolders)
                {
                    var foldersResult = e.Result as IULB_FoldersResult;
                    this.foldersResult = foldersResult;
                    OnFinishFetchingData?.Invoke(this, new TreeEventArgs
                    {
                        FoldersResult = foldersResult,
                        Selection = new List<ITreeNode> { SelectedFolder },
                        Context = foldersResult?.GetContext()
                    });

                    // The vault can be cleared while the fetch runs. In that case nothing is
                    // filled in.
                    if (CurrentVault == null)
                    {
                        return;
                    }

                    // A failed fetch shows the server's message and returns before
                    // IsFetchingFolders is reset.
                    if (foldersResult != null && !foldersResult.GetOutput().GetSuccess())
                    {
                        var message = foldersResult.GetOutput().GetMessage();
                        ShowMessageIfNeed(message);
                        return;
                    }

                    // Virtual nodes are registered, and plugins are invited to append theirs,
                    // before the real folders are filled in. This places them ahead of the real
                    // folders in Folders.
                    if (!VaultManager.CheckIsContentVault(CurrentVault))
                    {
                        AddLibraryHealthFolderToTheTree();
                    }

                    OnAppendPluginsToTree?.Invoke(this, EventArgs.Empty);

                    using (Folders.DeclareSuppressChangeEventsBlock())
                    {
                        FillFoldersList(foldersResult, CurrentVault);
                    }

                    ShowMessageIfNeed(Resources.Text_NoFolderToDisplay);
                    // Cleared before the selection is restored, so OnPropertyChanged reacts to the
                    // new selection and raises selection events.
                    IsFetchingFolders = false;

                    if (FocusedFolderFromContext(foldersResult?.GetContext() ?? lastContext) == false)
                    {
                        SelectFirstFolderAvoidingVirtuals();
                    }

                    ResetContextState();
                }

                // Raised outside the lock, and only when at least one node exists.
                if (Folders.Any())
                {
                    OnFinishLoadingTree?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        /// <summary>
        /// Does nothing unless library-health logic is enabled. The image is a plain white 12 by 12
        /// bitmap.
        /// </summary>
        private void AddLibraryHealthFolderToTheTree()
        {
            if (!VaultManager.IsLibraryHealthLogicEnabled)
            {
                return;
            }

            var bitmap = new Bitmap(12, 12);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                var rect = new Rectangle(0, 0, 12, 12);
                g.FillRectangle(Brushes.White, rect);
            }

            RegisterVirtualFolder(LibraryHealthViewModel.LibraryHealthFolderDisplayName, LibraryHealthViewModel.LibraryHealthFolderId, bitmap, true, null);
        }

        /// <summary>
        /// Prefers the first real folder and falls back to the first node, even if it is virtual.
        /// SelectedFolders is rebuilt with change events suppressed before SelectedFolder is set.
        /// With an empty tree, only SelectedFolders is cleared.
        /// </summary>
        private void SelectFirstFolderAvoidingVirtuals()
        {
            var firstNonVirtualNode = Folders.FirstOrDefault(f => f.IsVirtual == false) ?? Folders.FirstOrDefault();
            if (firstNonVirtualNode != null)
            {
                using (SelectedFolders.DeclareSuppressChangeEventsBlock())
                {
                    SelectedFolders.Clear();
                    SelectedFolders.Add(firstNonVirtualNode);
                }
                TrySelectFolder(firstNonVirtualNode);
            }
            else
            {
                SelectedFolders.Clear();
            }
        }

        /// <summary>
        /// Does nothing when the result, its folder list or the vault is null. Otherwise each
        /// folder is read from the list by index.
        /// </summary>
        private void FillFoldersList(IULB_FoldersResult folders, IEDMS_Vault vault)
        {
            var foldersItems = folders?.GetFolders();
            if (foldersItems == null || vault == null)
            {
                return;
            }
            LoadFromFolder(foldersItems.GetCount(), i => foldersItems.Get(i) as IULB_Folder, null, vault);
        }

        /// <summary>
        /// Only grows the capacity of a List instance. Other IList types, or a capacity already
        /// large enough, are left as they are.
        /// </summary>
        private void UpdateContainerCapacity(IList<VaultFolderWrapper> outputItems, int count)
        {
            if (outputItems is List<VaultFolderWrapper> collection && collection.Capacity < count)
            {
                collection.Capacity = count;
            }
        }

        /// <summary>
        /// A parent Location of "Parts" and a child "R1" give "Parts\R1". A null parent gives just
        /// "R1".
        /// </summary>
        private string GetFolderLocation(VaultFolderWrapper parentFolder, string childFolderHrid)
        {
            return Path.Combine(parentFolder?.Location ?? string.Empty, childFolderHrid);
        }

        /// <summary>
        /// Recurses through the whole depth, but sets state only on nodes that have children.
        /// Leaves keep their Expanded value.
        /// </summary>
        private void ExpandAllNodes(ICollection<VaultFolderWrapper> folders, bool expanded)
        {
            foreach (var folder in folders)
            {
                if (folder.Children.Any())
                {
                    folder.Expanded = expanded;
                    ExpandAllNodes(folder.Children, expanded);
                }
            }
        }

        /// <summary>
        /// Matches the GUID with case-sensitive ==. A matching node with children gets the state,
        /// and so does its whole subtree.
        /// </summary>
        private void ExpandSpecifiedNodes(ICollection<VaultFolderWrapper> folders, string guid, bool expanded)
        {
            var specifiedFolders = folders.Where(item => item.Guid == guid);
            foreach (var folder in specifiedFolders)
            {
                if (folder.Children.Any())
                {
                    folder.Expanded = expanded;
                    ExpandAllNodes(folder.Children, expanded);
                }
            }
        }

        #region Drag&Drop

        /// <summary>
        /// Dragged items take priority over folders. For folders, only the first dragged row is
        /// checked. If the rows are neither, AllowDrop is left as it was.
        /// </summary>
        private void DoAllowDrop(object obj)
        {
            if (obj is not DrapDropParameters parameters)
            {
                return;
            }

            IEnumerable<ItemWrapper> items = parameters.DraggingRows.OfType<ItemWrapper>();
            if (items != null && items.Count() > 0)
            {
                parameters.AllowDrop = CanDragItem(items, parameters.Target as VaultFolderWrapper);
                return;
            }

            var folderWrapper = parameters.DraggingRows.FirstOrDefault() as VaultFolderWrapper;
            if (folderWrapper != null)
            {
                parameters.AllowDrop = CanDragFolder(folderWrapper, parameters.Target as VaultFolderWrapper);
            }
        }

        /// <summary>
        /// Refuses a drop onto a target without a GUID or a virtual target, and refuses it when any
        /// item already lives in the target. It also needs every item and the target folder to
        /// allow updates.
        /// </summary>
        private bool CanDragItem(IEnumerable<ItemWrapper> itemWrappers, VaultFolderWrapper targetNode)
        {
            if (itemWrappers == null || !itemWrappers.Any() || targetNode == null || string.IsNullOrWhiteSpace(targetNode.Guid))
            {
                return false;
            }

            IULB_Folder targetFolder = targetNode.Tag as IULB_Folder;
            if (EDMS.IsVirtualFolder(targetFolder) || itemWrappers.Any(item => item.GetItem().GetFolderGUID() == targetFolder.GetGUID()))
            {
                return false;
            }

            if (itemWrappers.Any(item => item.GetItem().GetCanUpdate() == false))
            {
                return false;
            }

            if (!targetFolder.GetCanUpdate())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rows that are tree nodes are treated as folder moves and need confirmation. Declining
        /// sets AllowDrop to false. The destination phrase is empty when the target has no SDK
        /// folder.
        /// </summary>
        private void DoDrop(DrapDropParameters e)
        {
            var targetFolder = e.Target as VaultFolderWrapper;
            IULB_Folder targetIULBFolder = targetFolder?.Tag as IULB_Folder;
            var items = e.DraggingRows.OfType<ITreeNode>().ToList();
            if (items != null && items.Count > 0)
            {
                var itemsDescription = items.Count == 1 ? "folder" : "folders";
                var destination = targetIULBFolder != null ? $"into the {targetIULBFolder.GetHRID()} folder" : string.Empty;
                if (!MessageBox.ConfirmNoYes($"Are you sure you want to move the selected {itemsDescription} {destination}?", "Confirm"))
                {
                    e.AllowDrop = false;
                    return;
                }

                e.AllowDrop = true;
                // Dropping above or below a row first rewrites sibling weights. If every dragged
                // folder already shares the target's parent, that is the whole operation.
                // Otherwise the folders are moved into the target's parent rather than into the
                // target.
                if (IsOrderChange(e))
                {
                    UpdateOrder(e);
                    if (!items.Any(n => n.ParentNode != targetFolder.ParentNode))
                    {
                        return;
                    }

                    targetIULBFolder = targetFolder.ParentNode?.Tag as IULB_Folder;
                }

                VaultItemsMoveManager.ExecuteMoveNodes(targetIULBFolder, items, CurrentVault, "Hrid", MoveNodes);
            }
            else
            {
                // Item rows are moved into the target folder, and the drop is accepted even when
                // some moves fail.
                List<ItemWrapper> itemWrapper = e.DraggingRows.OfType<ItemWrapper>().ToList();
                if (itemWrapper != null && itemWrapper.Count > 0)
                {
                    ExternalDragDrop(targetFolder, itemWrapper);
                    e.AllowDrop = true;
                }
            }
        }

        private bool IsOrderChange(DrapDropParameters e)
        {
            return e.DragDropTargetType == DrapDropParameters.DropTargetType.BelowRow ||
                   e.DragDropTargetType == DrapDropParameters.DropTargetType.AboveRow;
        }

        /// <summary>
        /// Gives consecutive weights from startIndex and skips any index already taken in the map.
        /// Virtual folders and nodes without an SDK folder get no weight. Example: with 3 and 4
        /// taken, siblings starting at 1 get 1, 2, 5, 6.
        /// </summary>
        private void UpdateFolderWeight(IEnumerable<ITreeNode> nodes, int startIndex, Dictionary<int, IULB_Folder> folderList)
        {
            foreach (var node in nodes)
            {
                var folder = node.Tag as IULB_Folder;
                if (folder != null)
                {
                    if (EDMS.IsVirtualFolder(folder))
                    {
                        continue;
                    }
                    while (folderList.ContainsKey(startIndex))
                    {
                        startIndex++;
                    }

                    folder.SetWeight(startIndex);
                    var vaultFolder = (VaultFolderWrapper)node;
                    vaultFolder.Update(folder);
                    Logger.Trace($"UpdateFolderWeight[{vaultFolder.Location}] = {vaultFolder.Weight}");
                    folderList.Add(startIndex, folder);
                    startIndex++;
                }
            }
        }

        /// <summary>
        /// Computes new weights for the dragged folders and their siblings and saves them in one
        /// vault update. Siblings are sorted in ascending display order inside the skip block, so
        /// the user's sort direction is kept.
        /// </summary>
        private void UpdateOrder(DrapDropParameters e)
        {
            var targetNode = e.Target as ITreeNode;
            if (targetNode == null || targetNode.Tag == null)
            {
                return;
            }

            var foldersToBeMoved = e.DraggingRows.OfType<ITreeNode>().ToList();
            var parentSubnodes = (targetNode.ParentNode?.Nodes ?? Folders.OfType<ITreeNode>()).ToList();

            using (skipSaveSortOrderMonitor.DeclareBusyBlock())
            {
                parentSubnodes.Sort(new FoldersAscendingComparer(this));
            }

            int targetIndex = parentSubnodes.IndexOf(targetNode);
            // Example: siblings [V, A, B, C, D] with V virtual, dragging D below B in ascending
            // order. IndexOf(B) = 2, plus a shift of 1, gives 3.
            targetIndex = targetIndex + CalculateTargetIndexShiftOnChangeOrder(e);

            var foldersToBeMovedBeforeTargetFolder = foldersToBeMoved.Where(parentSubnodes.Contains).Where(n => IndexInRange(parentSubnodes.IndexOf(n), targetIndex));
            int movingAmongStaticFoldersCount = foldersToBeMovedBeforeTargetFolder.Count();
            // Moved folders that sit before the target are not counted twice. In the example, D
            // sits at index 4, so 0 is subtracted. Virtual siblings take no weight, so subtracting
            // 1 gives 2. The final +1 makes weights 1-based, giving 3.
            targetIndex = targetIndex - movingAmongStaticFoldersCount;
            targetIndex = targetIndex - parentSubnodes.Count(n => EDMS.IsVirtualFolder(n.Tag as IULB_Folder));
            targetIndex = targetIndex + 1;

            Dictionary<int, IULB_Folder> foldersIndicesMap = new Dictionary<int, IULB_Folder>();
            // D gets weight 3 first. The others then fill from 1: A = 1, B = 2, C skips 3 and gets
            // 4, giving A, B, D, C.
            UpdateFolderWeight(foldersToBeMoved, targetIndex, foldersIndicesMap);
            UpdateFolderWeight(parentSubnodes.Where(m => !foldersIndicesMap.ContainsValue(m.Tag as IULB_Folder)), 1, foldersIndicesMap);

            var reweightedFolders = CurrentVault.CreateInterfaceList();
            foreach (var folder in foldersIndicesMap.Values)
            {
                reweightedFolders.Add(folder);
            }

            // Waits for the update with a limit of 30 before returning.
            CurrentVault.UpdateFolders(reweightedFolders, new TEDMS_VaultFlagSet(), null, null).WaitUntilDone(30);
        }

        /// <summary>
        /// In a descending view, dropping above a row places the folder after it in ascending
        /// order. So the shift is 1 for ascending-below and for descending-above, and 0 otherwise.
        /// </summary>
        private int CalculateTargetIndexShiftOnChangeOrder(DrapDropParameters e)
        {
            if ((isHridSortOrderAscending && e.DragDropTargetType == DrapDropParameters.DropTargetType.BelowRow) ||
                    (!isHridSortOrderAscending && e.DragDropTargetType == DrapDropParameters.DropTargetType.AboveRow))
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// True for start &lt;= index &lt; end. With the defaults, index 2 and end 3 is in range,
        /// and index 3 is not.
        /// </summary>
        private bool IndexInRange(int index, int exclusiveEndIndex, int inclusiveStartIndex = 0)
        {
            return index < exclusiveEndIndex && index >= inclusiveStartIndex;
        }

        /// <summary>
        /// Move results are matched to dragged rows by index. Records past the last row are
        /// ignored. Each failed record with a message produces a line holding the item's HRID and
        /// the overall result message. The line ends in "." for the last record and "," otherwise.
        /// </summary>
        private void ExternalDragDrop(VaultFolderWrapper targetFolder, IList<ItemWrapper> dragingRows)
        {
            var moveResults = VaultItemsMoveManager.MoveItemsInVault(dragingRows, targetFolder.Guid, CurrentVault);

            var errorMessages = new List<string>();

            for (int i = 0; i < moveResults.GetRecordsCount(); i++)
            {
                if (i >= dragingRows.Count)
                {
                    break;
                }

                IEDM_RecordResult erecord = moveResults.GetRecord(i);
                if (!erecord.GetSuccess() && !string.IsNullOrWhiteSpace(erecord.GetMessage()))
                {
                    _ = dragingRows[i].GetItem();
                    string endString = i == moveResults.GetRecordsCount() - 1 ? "." : ",";
                    string errorMessage;
                    if (!string.IsNullOrWhiteSpace(moveResults.GetMessage()))
                    {
                        errorMessage = string.Format("{0}: {1}{2}{3}", dragingRows[i].HRID, moveResults.GetMessage(), endString, Environment.NewLine);
                    }
                    else
                    {
                        errorMessage = string.Format("{0}{1}{2}", dragingRows[i].HRID, endString, Environment.NewLine);
                    }

                    errorMessages.Add(errorMessage);
                }
            }

            // Any error shows the message and stops, so caches are not cleared and no refresh is
            // signalled.
            if (errorMessages.Any())
            {
                MessageManager.Instance.ShowExtendedMessage(Resources.ErrorMoveItems, Resources.ErrorInvalidFolderForItems, errorMessages);
                return;
            }

            // After a fully successful move, cached folder states are dropped. Listeners then get
            // a context asking them to refresh folder details.
            FoldersCacheStateManager.ClearStates();
            var context = CurrentVault.CreateAsyncContext();
            if (context != null)
            {
                context.SetParameter("Nav_RefreshFolderDetails", bool.TrueString);
            }
            FireSelectionChanged(Selection, context);
        }
        #endregion

        /// <summary>
        /// Sets the backing field directly, so no property change is raised. When not fetching,
        /// listeners get a context with Nav_ForceRefreshFolder and the current SelectedFolders.
        /// Selecting the advanced search node over an existing selection restores the previous
        /// folder after the event. Slow selections are reported in the finally block, even when an
        /// exception occurs.
        /// </summary>
        public void ForceSelectFolder(VaultFolderWrapper value)
        {
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                var previous = selectedFolder;
                selectedFolder = value;
                // SelectedFolder could changed from external
                if (!IsFetchingFolders && CurrentVault != null)
                {
                    IEDM_AsyncContext context = CurrentVault.CreateAsyncContext();
                    context.SetParameter("Nav_ForceRefreshFolder", bool.TrueString);
                    FireSelectionChanged(Selection, context);
                }

                if (previous != null && previous.IsLoading)
                {
                    previous.IsLoading = false;
                }

                if (previous != null && value != null && IsAdvancedSearchNode(value))
                {
                    selectedFolder = previous;
                }
            }
            finally
            {
                sw.Stop();
                if (sw.ElapsedMilliseconds > SelectFolderMinTimeMs)
                {
                    AnalyticsMonitorService.TrackFeatureValueAnalytic("VE.SelectFolder", sw.ElapsedMilliseconds);
                }
            }
        }

        /// <summary>
        /// Clears the previous folder's loading flag only when Set reports a change. Any
        /// notification raised by Set runs before the advanced-search check. That check then
        /// silently restores the previous field value while still returning true.
        /// </summary>
        private bool TrySelectFolder(VaultFolderWrapper value)
        {
            var previous = selectedFolder;
            var isSet = Set(ref selectedFolder, value);
            if (isSet && previous != null && previous.IsLoading)
            {
                previous.IsLoading = false;
            }

            if (previous != null && value != null && IsAdvancedSearchNode(value))
            {
                selectedFolder = previous;
            }

            return isSet;
        }

		#region Private Implementation

		/// <summary>
		/// Adds or removes the root node with Folders change events suppressed.
		/// </summary>
		private void CheckTopNode()
        {
            using (Folders.DeclareSuppressChangeEventsBlock())
            {
                if (ShowTopNode)
                {
                    AppendRootNode();
                }
                else
                {
                    RemoveRootNode();
                }
            }
        }

        /// <summary>
        /// Created once on first use and cached for the life of this view model. Its Location and
        /// Tag are both the string "Top", so it carries no SDK folder in Tag.
        /// </summary>
        private VaultFolderWrapper GetRootFolder()
        {
            if (rootFolder is not null)
            {
                return rootFolder;
            }

            var folder = CurrentVault.CreateFolder();
            folder.SetGUID(TopNodeID);
            folder.SetHRID("Top");
            folder.SetDescription("Top");
            folder.SetFolderTypeGUID("28E8A24F-56A4-4384-93B1-BEC0FB2687AD"); 
            return (rootFolder = new VaultFolderWrapper(folder) { Location = "Top", Tag = "Top" });            
        }

        /// <summary>
        /// An empty or null id counts as the root only while the top node is shown. For example, ""
        /// with ShowTopNode false gives false.
        /// </summary>
        private bool IsRootNodeID(string id)
        {
            return string.Equals(id, TopNodeID, StringComparison.OrdinalIgnoreCase) || (string.IsNullOrEmpty(id) && ShowTopNode);
        }
        #endregion
        /// <summary>
        /// Sorts tree nodes with the Hrid sort handler in ascending order. Pairs the handler does
        /// not handle, such as nodes that are not folder wrappers, compare as equal.
        /// </summary>
        private class FoldersAscendingComparer : IComparer<ITreeNode>
        {
            private readonly ICustomSortHandler treeNodesSorter;
            public FoldersAscendingComparer(ICustomSortHandler sorter)
            {
                treeNodesSorter = sorter;
            }

            public int Compare(ITreeNode x, ITreeNode y)
            {
                bool handled = treeNodesSorter.Handled(x, y, "Hrid", true, out int result);
                if (!handled)
                {
                    return 0;
                }

                return result;
            }
        }
    }
}
