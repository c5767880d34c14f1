/*
 * Builds the folder tree's context menu and carries out the folder action the user picks.
 * Initialize records the selection, the vault and the modal flag, then rebuilds the shared
 * SettingsMenuItems collection. Each item's RelayCommand sends its ContextMenuEventArg back to
 * FolderMenuOnMenuClick, which parses the command name into a CMenuFolderActions value and routes
 * it to an add, copy/paste, move, delete, properties, cart or refresh handler. Those handlers read
 * the state Initialize captured (Vault, Node, SelectedFolder, SelectedFolders), so Initialize must
 * run before any item is clicked. Deletion uses soft deletion, extended project deletion or plain
 * folder deletion, depending on the vault's features, and removes successfully deleted nodes from
 * the tree presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Controls.Wpf;
using DXP;
using EDP;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Enums;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Interfaces.UI;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Wpf.ViewModels;
using static System.String;

using static VaultExplorer.Wpf.Properties.Resources;

using System.IO;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Projects;
using Melnotro.Sdk.DxpAppServer.ProjectsProxy;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using VaultExplorer.Common.Constants;
using VaultExplorer.Common.Interfaces.Engine;
using VaultExplorer.Common.Wpf.Interfaces;
using VaultExplorer.Common.Wpf.Services.Deletion;
using VaultExplorer.Common.Wpf.ViewModels;
using VaultExplorer.Common.Wpf.ViewModels.MenuItems;
using VaultExplorer.Common.Wpf.Views;
using VaultExplorer.Wpf.Extensions;
using static VaultExplorer.Common.Utils.HierarchicalDataHelper;

namespace VaultExplorer.Wpf.Classes
{
    /// <summary>
    /// Holds the state of one menu invocation, which Initialize replaces each time; the menu
    /// collection itself comes from the tree view model and is shared with it.
    /// </summary>
    internal class FolderMenuBuilder : IFolderMenuBuilder
    {
        /// <summary>
        /// Vault feature name checked by Command_DeleteFolder, after the user confirms, to decide
        /// whether DoExtendedDeletion handles the selection instead of DeleteFolders.
        /// </summary>
        private const string DeleteProjectExtendedSupport = "DeleteProjectExtendedSupport";
        private readonly FoldersTreeViewModel treePresenter;

        /// <summary>
        /// Kept unfiltered, virtual folders included, because AnyVirtualFolder,
        /// IsLibraryHealthFolderSelected and the move command need the whole selection.
        /// </summary>
        private IList<ITreeNode> selection;
        private ITreeNode focusedNode;

        /// <summary>
        /// The constructor also resolves this service explicitly with TryResolve, so it is set even
        /// when the builder is created with new rather than by composition.
        /// </summary>
        [Import] private IWpfImageCacheService imageCacheService;

        private ISoftDeletionService softDeletionService;

        /// <summary>
        /// Evaluated on every read: it asks the client to start the module by name and returns it
        /// cast with as, so the result is null when starting fails or the module isn't an
        /// IVaultAcquisitionServer. CommandAddToContentCart reads it twice, which makes two start
        /// requests.
        /// </summary>
        protected IVaultAcquisitionServer VaultAcquisitionServer =>
            GlobalVars.Client.StartServer("AcquisitionManager") ? IClientHelper.GetServerModuleByName(GlobalVars.Client, "AcquisitionManager") as IVaultAcquisitionServer : null;

        /// <summary>
        /// Gates every editing item built in InitPopup; ApplyDefaultSettings sets it to true at the
        /// start of every Initialize.
        /// </summary>
        private bool AllowEditing { get; set; }
        /// <summary>
        /// Shared read-only empty list used as the fallback value for SelectedFolders.
        /// </summary>
        private static readonly IReadOnlyList<IULB_Folder> emptyFoldersList = new List<IULB_Folder>().AsReadOnly();

        /// <summary>
        /// Only the non-virtual folders of the selection; the Count checks in InitPopup and the
        /// "Folder"/"Folders" labels rely on this filtered list.
        /// </summary>
        private IReadOnlyList<IULB_Folder> SelectedFolders { get; set; }
        /// <summary>
        /// Folder of the first selected node, or null when that node is virtual or has no folder
        /// tag; several single-folder items depend on it.
        /// </summary>
        private IULB_Folder SelectedFolder { get; set; }
        private ITreeNode Node { get; set; }
        private IEDMS_Vault Vault { get; set; }

        private bool IsModal { get; set; }
        /// <summary>
        /// Pipe-delimited source fragment built by Command_CopyFolderStructure.
        /// ApplyDefaultSettings does not reset it, so a copy made from one menu can be pasted from
        /// a later one.
        /// </summary>
        private string CopiedFolder { get; set; }
        /// <summary>
        /// The same instance as treePresenter.SettingsMenuItems, so rebuilding it here changes the
        /// menu the tree view shows.
        /// </summary>
        public ObservableCollectionEx<MenuItemViewModelBase> SettingsMenuItems { get; }

        /// <summary>
        /// Raised by the Refresh Vault item and again after RemoveComponents finishes.
        /// </summary>
        public event EventHandler OnRefreshVault;
        /// <summary>
        /// Raised by the library health refresh item; the subscriber decides what refreshing does.
        /// </summary>
        public event EventHandler RefreshLibraryHealthClick;
        /// <summary>
        /// Set by the host; the add and edit handlers return without doing anything while it is
        /// null.
        /// </summary>
        public IPluginFolderProperties FolderProperties { get; set; }

        /// <summary>
        /// Takes the menu collection from the presenter and creates one soft-deletion service for
        /// the builder's lifetime.
        /// </summary>
        public FolderMenuBuilder(FoldersTreeViewModel treePresenter)
        {
            this.treePresenter = treePresenter;
            SettingsMenuItems = treePresenter.SettingsMenuItems;
            imageCacheService = ComponentCompositionService.Instance.TryResolve<IWpfImageCacheService>();
            softDeletionService = new SoftDeletionService();
        }


        /// <summary>
        /// Serialises concurrent Initialize calls so two rebuilds of the shared menu collection
        /// cannot interleave.
        /// </summary>
        readonly object lockCreatePopup = new object();
        public void Initialize(IList<ITreeNode> selection, ITreeNode focusedNode, IEDMS_Vault vault, bool isModal)
        {
            lock (lockCreatePopup)
            {
                // Resets the flags before the new values are stored; IsModal is overwritten again
                // from the argument a few lines below.
                ApplyDefaultSettings();
                if (treePresenter == null)
                    throw new ArgumentException("TreePresenter is absent");
                this.selection = selection;
                this.focusedNode = focusedNode;
                // The first selected node, not focusedNode; the Properties action later edits this
                // node.
                Node = selection.FirstOrDefault();
                // Virtual folders are dropped here. For example, selecting two real folders and
                // one virtual folder gives a Count of 2 and the plural "Folders" label.
                var realFolders = GetULBFolders(selection).Where(i => !EDMS.IsVirtualFolder(i)).ToList();
                SelectedFolders = realFolders ?? emptyFoldersList;
                SelectedFolder = Node != null && !EDMS.IsVirtualFolder(Node.Tag as IULB_Folder) ? Node.Tag as IULB_Folder : null;
                Vault = vault;
                IsModal = isModal;
                // The rebuild runs inside the collection's suppress-change-events block, which is
                // disposed once InitPopup returns.
                using (SettingsMenuItems.DeclareSuppressChangeEventsBlock())
                    InitPopup();
            }
        }

        public void Show(int x, int y)
        {
        }

        /// <summary>
        /// A count of 0 or 1 gives the singular Text_Folder, and 2 or more gives Text_Folders; a
        /// count of 3, for example, produces "Folders".
        /// </summary>
        private static string GetFoldersLabel(int foldersCount)
        {
            return foldersCount <= 1 ? Text_Folder : Text_Folders;
        }

        /// <summary>
        /// Nodes whose Tag is not an IULB_Folder are skipped, so the result can be shorter than the
        /// input.
        /// </summary>
        private static IEnumerable<IULB_Folder> GetULBFolders(IEnumerable<ITreeNode> nodes)
        {
            return nodes.Select(d => d.Tag).OfType<IULB_Folder>();
        }

        private void CommandRefreshVault()
        {
            OnRefreshVault(this, EventArgs.Empty);
        }

        /// <summary>
        /// Checks the raw selection, so a virtual folder anywhere in it counts, not just in the
        /// first node.
        /// </summary>
        private bool AnyVirtualFolder()
        {
            return GetULBFolders(selection).Any(EDMS.IsVirtualFolder);
        }

        /// <summary>
        /// Compares each folder GUID with the library health folder id using the default ordinal,
        /// case-sensitive string.Equals.
        /// </summary>
        private bool IsLibraryHealthFolderSelected()
        {
            return GetULBFolders(selection).Any(f => string.Equals(f.GetGUID(), LibraryHealthViewModel.LibraryHealthFolderId));
        }

        private void ApplyDefaultSettings()
        {
            IsModal = false;
            AllowEditing = true;
        }

        private void InitPopup()
        {
            // The collection is reused across Initialize calls, so the previous menu must be
            // cleared before anything is added.
            SettingsMenuItems.Clear();
            // A selection containing the library health folder gets a single refresh item and
            // nothing else.
            if (IsLibraryHealthFolderSelected())
            {
                AddMenuItem(SettingsMenuItems, MenuHeader_RefreshLibraryHeatlh, CMenuFolderActions.menuRefreshLibraryHealth);
                return;
            }

            // The top-level folder items depend only on having a vault, so they appear even when
            // nothing is selected.
            if (AllowEditing && Vault != null)
            {
                var topFolderItem = AddMenuItem(SettingsMenuItems, MenuHeader_AddTopLevelFolder, CMenuFolderActions.CommandAddTopFolder);
                // The name argument becomes ContextMenuEventArg.Name and the icon key in
                // AddMenuItem; the click handler for this action does not read it.
                AddMenuItem(topFolderItem.SubItems, MenuHeader_Components, CMenuFolderActions.CommandAddSubFolderComponents,
                    name: "89B6B381-D64E-456E-BF2A-E08CBB186A84");
                AddMenuItem(topFolderItem.SubItems, MenuHeader_GenericFolder, CMenuFolderActions.CommandAddSubFolderGeneric,
                    name: "28E8A24F-56A4-4384-93B1-BEC0FB2687AD");
                topFolderItem.SubItems.Add(new MenuSeparatorViewModel());
                // Routes back to CommandAddTopFolder, which creates the folder without a preset
                // type.
                AddMenuItem(topFolderItem.SubItems, MenuHeader_OtherFolderType, CMenuFolderActions.CommandAddTopFolder);
            }

            // When the first node is not a real folder and the selection includes a virtual
            // folder, the menu stops after the top-level items.
            if (SelectedFolder == null && AnyVirtualFolder())
                return;

            // Offered only for exactly one real folder the user may update. Its sub-items come
            // from the lazyMenuItems factory, so the vault queries in GetSubFolderMenuItems run
            // only when that factory is called, not during Initialize.
            if (AllowEditing && SelectedFolder != null && SelectedFolder.GetCanUpdate() && SelectedFolders.Count == 1) AddMenuItem(SettingsMenuItems, MenuHeader_AddSubfolder, CMenuFolderActions.CommandAddSubFolder, lazyMenuItems: () => GetSubFolderMenuItems(SelectedFolder));

            if (AllowEditing && Vault != null)
            {
                MenuItemViewModel pOperations = null;
                // The Operations group is built only for a single real folder; Paste is enabled
                // only once a copy has been made.
                if (SelectedFolders.Count == 1)
                {
                    pOperations = AddMenuItem(SettingsMenuItems, MenuHeader_Operations, CMenuFolderActions.CommandFolderOperations);
                    AddMenuItem(pOperations.SubItems, MenuHeader_CopyFolderStructure, CMenuFolderActions.CommandCopyFolderStructure);
                    AddMenuItem(pOperations.SubItems, MenuHeader_PasteFolderStructure, CMenuFolderActions.CommandPasteFolderStructure, !(IsNullOrEmpty(CopiedFolder)));
                    // Add to Content Cart appears only for folder types IsAcquirableFolder
                    // accepts.
                    if (Vault != null && IsAcquirableFolder(SelectedFolder))
                        AddMenuItem(pOperations.SubItems, MenuHeader_AddToContentCart, CMenuFolderActions.CommandAddToContentCart);
                    pOperations.SubItems.Add(new MenuSeparatorViewModel());
                    AddMenuItem(pOperations.SubItems, MenuHeader_Expand, CMenuFolderActions.CommandExpandSubTree);
                    AddMenuItem(pOperations.SubItems, MenuHeader_Collapse, CMenuFolderActions.CommandCollapseSubTree);
                }

                // With several folders selected and hierarchical delete possible, this adds an
                // Operations header that has no sub-items.
                if (IsHierarchicDeletePossible() && pOperations == null)
                {
                    pOperations = AddMenuItem(SettingsMenuItems, MenuHeader_Operations, CMenuFolderActions.CommandFolderOperations);
                }
            }

            if (AllowEditing && SelectedFolders.Any())
            {
                // Label text starts with a space so it can be appended directly; two selected
                // folders give Text_Delete + " " + Text_Folders.
                string foldersLabel = " " + GetFoldersLabel(SelectedFolders.Count);
                // Move is left out when the explorer is modal, and CommandAddToContentCart also
                // refuses to run in that case.
                if (!IsModal)
                {
                    AddMenuItem(SettingsMenuItems, Text_Move + foldersLabel, CMenuFolderActions.CommandMove);
                }

                AddMenuItem(SettingsMenuItems, Text_Delete + foldersLabel, CMenuFolderActions.CommandDelete);
            }

            SettingsMenuItems.Add(new MenuSeparatorViewModel());
            // The download item appears only when the client's in-development feature state is on,
            // and it is added disabled.
            if (SelectedFolder != null && GlobalVars.Client.GetState_AccessFeaturesInDevelopment())
            {
                bool enabled = false;
                AddMenuItem(SettingsMenuItems, MenuHeader_DownloadFolder, CMenuFolderActions.menuDownloadFolder, enabled);
                SettingsMenuItems.Add(new MenuSeparatorViewModel());
            }

            // Refresh Vault needs at least one real selected folder.
            if (SelectedFolders.Any())
            {
                AddMenuItem(SettingsMenuItems, MenuHeader_RefreshVault, CMenuFolderActions.CommandRefreshVault);
            }

            if (AllowEditing && SelectedFolder != null && SelectedFolders.Count == 1)
            {
                // Project folders get no Properties item; the type GUID is compared
                // case-insensitively.
                if (!string.Equals(SelectedFolder.GetFolderTypeGUID(), Constants.PROJ_TYPE_GUID, StringComparison.OrdinalIgnoreCase))
                {
                    SettingsMenuItems.Add(new MenuSeparatorViewModel());
                    AddMenuItem(SettingsMenuItems, MenuHeader_Properties, CMenuFolderActions.CommandProperties);
                }
            }
        }

        /// <summary>
        /// True only for an admin user on a vault that supports the HierarchicalDeleteSupport
        /// feature, with at least one real folder selected.
        /// </summary>
        private bool IsHierarchicDeletePossible()
        {
            if (Vault == null || !SelectedFolders.Any() || !Vault.GetIsAdminUser() ||
                !Vault.IsFeatureSupported("HierarchicalDeleteSupport"))
            {
                return false;
            }

            // FirstOrDefault looks for the first folder whose type is not the components type, so
            // a null result means every selected folder is a components folder. For example,
            // [components, components] gives true, and [components, generic] gives false. The
            // comparison is ordinal and case-sensitive.
            return SelectedFolders.FirstOrDefault(folder => folder.GetFolderTypeGUID() != Constants.COMPONENTS_FOLDER_TYPE_GUID) == null;
        }

        /// <summary>
        /// Every item stores its action as a string in CommandParameter, and FolderMenuOnMenuClick
        /// parses it back with Enum.TryParse. Each item gets its own RelayCommand, but all of them
        /// call the same handler.
        /// </summary>
        private MenuItemViewModel AddMenuItem(IList<MenuItemViewModelBase> menu, string header, CMenuFolderActions tag, bool isEnabled = true, string name = "", Func<IEnumerable<MenuItemViewModelBase>> lazyMenuItems = null)
        {
            var data = new ContextMenuEventArg();
            data.CommandName = tag.ToString();
            data.Argument = header;
            data.Name = name;
            var mi = lazyMenuItems == null ? new MenuItemViewModel() : new MenuItemViewModel(lazyMenuItems);
            mi.IsCheckable = false;
            mi.IsChecked = false;
            mi.Header = header;
            mi.Tag = tag;
            mi.CommandParameter = data;
            mi.Command = new RelayCommand<ContextMenuEventArg>(FolderMenuOnMenuClick);
            // The icon is looked up by the item's name key, so items that share a name share an
            // icon.
            mi.Icon = imageCacheService.GetImageForContentType(name);
            menu.Add(mi);
            return mi;
        }

        /// <summary>
        /// One item per allowed subfolder type, each named with that type's GUID, which
        /// Command_AddSubFolder receives as e.Name. The separator is added only when at least one
        /// type was found. The closing "other type" item has an empty name and creates the folder
        /// without a preset type.
        /// </summary>
        private IEnumerable<MenuItemViewModelBase> GetSubFolderMenuItems(IULB_Folder folder)
        {
            var menuItems = new List<MenuItemViewModelBase>();
            var folderTypes = GetSubFoldersTypes(folder);
            foreach (var folderType in folderTypes)
            {
                AddMenuItem(menuItems, folderType.GetDescription(), CMenuFolderActions.CommandAddSubFolder,
                    name: folderType.GetGUID());
            }

            if (menuItems.Count > 0)
                menuItems.Add(new MenuSeparatorViewModel());
            AddMenuItem(menuItems, MenuHeader_OtherFolderType, CMenuFolderActions.CommandAddSubFolder);
            return menuItems;
        }

        /// <summary>
        /// Resolves the allowed child types of the folder's top-level zone type to folder type
        /// objects and returns them ordered by their configured position.
        /// </summary>
        private IList<IULB_FolderType> GetSubFoldersTypes(IULB_Folder folder)
        {
            // Child types are taken from the highest zone ancestor's type, not from this folder's
            // own type, unless no zone ancestor exists.
            var parentTypeGuid = GetTopLevelZoneFolderTypeGUID(folder);

            var subfolderTypes = IEDesignDataInterfaceHelper.GetSubFolderTypesFromFolderType(GlobalVars.EDesignData, parentTypeGuid);
            var folderTypeResult = IEDMS_VaultHelper.GetAllFolderTypes(Vault, new TEDMS_VaultFlagSet());
            // Blocks the calling thread until the vault returns the full list of folder types.
            folderTypeResult.WaitUntilDone();
            var newFoldersTypes = new SortedList<int, IULB_FolderType>();
            for (var i = 0; i < subfolderTypes.GetCount(); ++i)
            {
                var folderTypeGuid = subfolderTypes.GetItem(i);
                var type = IULB_FolderTypesResultHelper.GetFolderTypeByGUID(folderTypeResult, folderTypeGuid);

                // Type GUIDs the vault doesn't know, and those in the exclusion list, are skipped.
                if (type != null && !Constants.CFolderTypesExcludeGUIDs.Contains(folderTypeGuid))
                {
                    // The SortedList is keyed by position, so Values come back sorted; for
                    // example, types at positions 3 and 1 are returned as 1 then 3. Two types with
                    // the same position make Add throw ArgumentException.
                    newFoldersTypes.Add(Constants.CFolderTypesPositionOrder[folderTypeGuid], type);
                }
            }

            return newFoldersTypes.Values;
        }

        private bool IsZoneFolderGUID(string folderGUID)
        {
            // Ordinal, case-sensitive comparison against two literal type GUIDs; a null argument
            // would throw NullReferenceException.
            return folderGUID.Equals("2543D354-6DAF-4B5C-9FB9-4641B18D5AD9") || folderGUID.Equals("84554CF2-0163-42A3-8BDF-8DEB5A952913");
        }

        /// <summary>
        /// Walks up the parent chain with one blocking vault query per level and returns the type
        /// GUID of the highest zone-type ancestor, or the folder's own type when no ancestor is a
        /// zone type.
        /// </summary>
        private string GetTopLevelZoneFolderTypeGUID(IULB_Folder folder)
        {
            // A null folder yields an empty type GUID, which GetSubFoldersTypes then passes to the
            // design data lookup.
            if (folder == null)
                return string.Empty;

            var childFolder = folder;
            // topFolder changes only when a zone-type ancestor is found, so after the loop it
            // holds the highest one. For example, for F under Z1 under Z0, where Z0 has no parent
            // GUID, it ends as Z0.
            var topFolder = folder;

            while (!string.IsNullOrWhiteSpace(childFolder.GetParentFolderGUID()))
            {
                var parentResult = IEDMS_VaultHelper.GetFoldersByGUID(Vault, childFolder.GetParentFolderGUID(), false, new TEDMS_VaultFlagSet());

                parentResult.WaitUntilDone();

                // A failed parent lookup stops the walk and keeps whatever zone folder has been
                // found so far.
                if (!parentResult.GetResult().GetSuccess())
                    break;

                childFolder = parentResult.GetFirstFolder();
                if (IsZoneFolderGUID(childFolder.GetFolderTypeGUID()))
                    topFolder = childFolder;
            }

            return topFolder.GetFolderTypeGUID();
        }

        /// <summary>
        /// Entry point for every menu item. Unparseable command names are ignored, and any
        /// exception from a handler is logged and shown as an error dialog instead of reaching the
        /// WPF command.
        /// </summary>
        public void FolderMenuOnMenuClick(ContextMenuEventArg e)
        {
            // Captured once so that the Properties and Permissions cases act on the first selected
            // node recorded by Initialize.
            ITreeNode node = Node;
            try
            {
                if (!Enum.TryParse(e.CommandName, out CMenuFolderActions action)) return;
                switch (action)
                {
                    case CMenuFolderActions.CommandAddTopFolder:
                        {
                            CommandAddTopFolderBase(string.Empty, Vault);
                            break;
                        }
                    case CMenuFolderActions.CommandAddSubFolderComponents:
                        {
                            CommandAddTopFolderBase(Constants.COMPONENTS_FOLDER_TYPE_GUID, Vault);
                            break;
                        }
                    case CMenuFolderActions.CommandAddSubFolderGeneric:
                        {
                            CommandAddTopFolderBase("28E8A24F-56A4-4384-93B1-BEC0FB2687AD", Vault);
                            break;
                        }
                    case CMenuFolderActions.CommandAddSubFolder:
                        {
                            Command_AddSubFolder(e.Name);
                            break;
                        }
                    case CMenuFolderActions.CommandCopyFolderStructure:
                        {
                            Command_CopyFolderStructure();
                            break;
                        }
                    case CMenuFolderActions.CommandPasteFolderStructure:
                        {
                            Command_PasteFolderStructure();
                            break;
                        }
                    case CMenuFolderActions.CommandRefreshVault:
                        {
                            CommandRefreshVault();
                            break;
                        }
                    case CMenuFolderActions.CommandCollapseTree:
                        {
                            treePresenter.CollapseAll();
                            break;
                        }
                    case CMenuFolderActions.CommandExpandTree:
                        {
                            treePresenter.ExpandAll();
                            break;
                        }
                    case CMenuFolderActions.CommandExpandSubTree:
                        {
                            treePresenter.ExpandSubtree();
                            break;
                        }
                    case CMenuFolderActions.CommandCollapseSubTree:
                        {
                            treePresenter.CollapseSubtree();
                            break;
                        }
                    case CMenuFolderActions.CommandDelete:
                        {
                            Command_DeleteFolder();
                            break;
                        }
                    case CMenuFolderActions.CommandMove:
                        {
                            Command_MoveFolder();
                            break;
                        }
                    case CMenuFolderActions.CommandProperties:
                        {
                            Command_FolderProperties(node);
                            break;
                        }
                    case CMenuFolderActions.CommandAddToContentCart:
                        {
                            CommandAddToContentCart();
                            break;
                        }
                    case CMenuFolderActions.CommandFolderRemoveComponents:
                        {
                            CommandRemoveComponents();
                            break;
                        }
                    case CMenuFolderActions.CommandProjectPermissions:
                        {
                            Command_ProjectPermissions(node);
                            break;
                        }

                    case CMenuFolderActions.menuRefreshLibraryHealth:
                        {
                            Command_RefreshLibraryHealth();
                            break;
                        }

                    // Actions with no case here, such as the Operations group header, do nothing
                    // when clicked.
                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception exception)
            {
                Logger.Debug(exception);
                EDMS.ShowError(exception.ToString(), string.Empty);
            }
        }

        /// <summary>
        /// The parent is the presenter's current SelectedFolder, not the builder's SelectedFolder;
        /// the method returns when there is no selected folder or no properties dialog.
        /// </summary>
        private void Command_AddSubFolder(string folderType)
        {
            var parentFolder = treePresenter.SelectedFolder;

            if (parentFolder == null || FolderProperties == null)
                return;

            var folder = IEDMS_VaultHelper.CreateFolder(Vault);
            folder.SetParentFolderGUID(parentFolder.Guid);
            // An empty folderType, which comes from the "other type" item, leaves the type unset
            // so the user picks it in the dialog.
            if (!IsNullOrWhiteSpace(folderType))
            {
                folder.SetFolderTypeGUID(folderType);
            }

            UpdateFolderProperties(string.Format(Text_Add_SubfolderFor, folder.GetHRID()), folder, true, treePresenter.SelectedNode);
        }

        /// <summary>
        /// Opens the properties dialog in Add or Edit mode. The vault argument falls back to Vault
        /// when it is null.
        /// </summary>
        private void UpdateFolderProperties(string dialogCaption, IULB_Folder folder, bool isAdd, ITreeNode parentNode = null, ITreeNode node = null, IEDMS_Vault vault = null)
        {
            var args = new VaultPropertiesEventArgs
            {
                Folder = folder,
                Vault = vault ?? Vault,
                Caption = dialogCaption,
                Mode = isAdd ? FolderPropertyMode.Add : FolderPropertyMode.Edit
            };
            FolderProperties.Initialize(args);
            // A Show result of 0 counts as acceptance. UpdateNode then gets node (null when
            // adding) and parentNode (null for a top-level folder), which tells the presenter
            // where to put or refresh the folder.
            if (FolderProperties.Show() == 0)
            {
                treePresenter.UpdateNode(node, parentNode, FolderProperties.CurrentFolder, true);
            }
        }

        private void Command_CopyFolderStructure()
        {
            var folder = treePresenter.SelectedFolder;
            // The fragment starts with "|" so that the paste command can append it straight after
            // the destination part.
            if (folder != null && Vault != null)
                CopiedFolder = $"|SrcVaultGUID={Vault.GetVaultGUID()}|SrcFolderGUID={folder.Guid}";
        }

        private void Command_PasteFolderStructure()
        {
            var folder = treePresenter.SelectedFolder;
            // Pasting requires a selected folder, a vault, and a CopiedFolder value that is not an
            // empty string.
            if (folder != null && Vault != null && CopiedFolder != string.Empty)
            {
                // For example, this gives
                // "DestVaultGUID=V2|DestFolderGUID=F2|SrcVaultGUID=V1|SrcFolderGUID=F1".
                var messageRouterCommand = $"DestVaultGUID={Vault.GetVaultGUID()}|DestFolderGUID={folder.Guid}{CopiedFolder}";

                // The command is passed by ref; the value it holds afterwards is not read here.
                DXP.Utils.MessageRouterSendCommandToModule("EDesignData:PasteFolderStructure", ref messageRouterCommand);

                // After the paste, folders are re-fetched with the target folder focused and a
                // forced refresh, so the pasted structure shows up in the tree.
                var context = IEDMS_VaultHelper.CreateAsyncContext(Vault);
                context.SetParameter("Nav_FocusFolderGUID", folder.Guid);
                context.SetParameter("Nav_ForceRefresh", true.ToString());
                treePresenter.BeginFetchFolders(context, true);
            }
        }

        /// <summary>
        /// Works on the presenter's SelectedFolders wrappers, not the builder's list. Soft deletion
        /// is checked first and gets no confirmation here; the other paths confirm first, then
        /// choose extended deletion or plain deletion.
        /// </summary>
        private void Command_DeleteFolder()
        {
            var selectedNodes = treePresenter.SelectedFolders.ToList();
            if (!selectedNodes.Any())
                return;

            if (FeatureHelper.FeatureIsSupported(Vault, "SoftDeleteSupport"))
            {
                DoSoftDelete(selectedNodes);
                return;
            }

            // With 3 nodes, for example, the question is Text_QuestionDeleteSeveralFolders
            // formatted with 3, then wrapped in Text_ActionCannnotUndone.
            var message = selectedNodes.Count == 1 ? Text_QuestionDeleteFolder : string.Format(Text_QuestionDeleteSeveralFolders, selectedNodes.Count);
            if (!EDMS.ShowConfirmYesNo(string.Format(Text_ActionCannnotUndone, message), Properties.Resources.Title_ConfirmDelete))
                return;

            if (FeatureHelper.FeatureIsSupported(Vault, DeleteProjectExtendedSupport))
            {
                DoExtendedDeletion(selectedNodes);
                return;
            }

            DeleteFolders(selectedNodes);
        }

        private void DoSoftDelete(List<VaultFolderWrapper> nodes)
        {
            try
            {
                // Projects are picked out by an ordinal comparison of ContentTypeGUID with the
                // project type and are soft-deleted before ordinary folders.
                var projectsToDelete = nodes.Where(x => x.ContentTypeGUID == Constants.PROJ_TYPE_GUID).ToList();
                var foldersToDelete = nodes.Where(x => x.ContentTypeGUID != Constants.PROJ_TYPE_GUID).ToList();

                if (projectsToDelete.Any())
                {
                    DoSoftDeleteProjects(projectsToDelete);
                }

                if (foldersToDelete.Any())
                {
                    SoftDeleteFolders(foldersToDelete);
                }
            }
            catch (InvalidOperationException e)
            {
                MessageBox.ShowError(e.Message, "Error");
            }
        }

        private void DoSoftDeleteProjects(List<VaultFolderWrapper> nodes)
        {
            var projects = nodes.Select(x => x.Folder).ToList();
            var result = softDeletionService.DeleteProjects(Vault, projects);

            // When the user cancels, nothing is removed from the tree. Otherwise only the GUIDs
            // the service reports as deleted are removed, and per-project errors are shown one per
            // line.
            if (!result.IsCanceled)
            {
                foreach (var projectGuid in result.DeletedProjectsGuids)
                {
                    treePresenter.DeleteNode(projectGuid);
                }

                if (result.DeletionErrorsByProjectGuid.Any())
                {
                    var errors = new System.Text.StringBuilder();
                    foreach (var kvp in result.DeletionErrorsByProjectGuid)
                    {
                        errors.AppendLine(kvp.Value);
                    }

                    MessageBox.ShowError(errors.ToString(), "Error");
                }
            }
        }

        private void SoftDeleteFolders(List<VaultFolderWrapper> folders)
        {
            var ulbFolders = folders.Select(x => x.Folder).ToList();
            // Lists every descendant folder of the selected nodes except the selected roots
            // themselves. The query is lazy and runs only when the service enumerates it.
            var deletedItems = EnumerateTree(folders, x => x.Children).Select(x => x.Folder).Where(x => !ulbFolders.Contains(x));

            var result = softDeletionService.DeleteFolders(Vault, ulbFolders, deletedItems);

            if (!result.IsCanceled)
            {
                // Only the selected nodes the service reports as deleted are removed from the
                // tree, together with their subtrees.
                var nodes = folders.Where(x => result.DeletedItemsGuids.Any(y => y == x.Guid)).Cast<ITreeNode>().ToArray();

                List<string> listToDelete = new List<string>();
                CollectFolderGuidesToRemove(listToDelete, nodes);
                // CollectFolderGuidesToRemove lists parents first, so reversing puts children
                // first. For A containing B, which contains C, the list [A, B, C] becomes [C, B,
                // A].
                listToDelete.Reverse();

                foreach (var folderGuid in listToDelete)
                {
                    treePresenter.DeleteNode(folderGuid);
                }
            }
        }

        /// <summary>
        /// Gathers every project to delete, whether selected directly or found anywhere under a
        /// selected ordinary folder, then deletes the projects before the folders.
        /// </summary>
        private void DoExtendedDeletion(IList<VaultFolderWrapper> selectedNodes)
        {
            var projects = selectedNodes.Where(x => x.ContentTypeGUID == Constants.PROJ_TYPE_GUID).ToList();
            var foldersToDelete = selectedNodes.Where(x => x.ContentTypeGUID != Constants.PROJ_TYPE_GUID).ToList();
            var subProjects = foldersToDelete.SelectMany(x => x.EnumerateSubTree().Where(y => ((VaultFolderWrapper)y).ContentTypeGUID == Constants.PROJ_TYPE_GUID));
            // Contains removes duplicates, so a project both selected and found under a selected
            // folder is deleted only once.
            projects.AddRange(subProjects.Where(x => !projects.Contains((VaultFolderWrapper)x)).Cast<VaultFolderWrapper>());

            DeleteProjects(projects);
            DeleteFolders(foldersToDelete);
        }

        /// <summary>
        /// Chooses a delete mode for each project through a dialog, unless "use for all" was
        /// ticked, and keeps that mode for the remaining projects.
        /// </summary>
        private void DeleteProjects(IList<VaultFolderWrapper> projectFolders)
        {
            var useThatModeForAllProjects = false;
            var hierarchicalDeleteMode = ProjectDeleteMode.DeleteProject;
            foreach (var projectFolder in projectFolders)
            {
                var projectGuid = projectFolder.Guid;

                // A new ProjectsClient is created for each project, using the discovery service
                // URL and a callback that reads the vault's session handle.
                var projectsClient = new ProjectsClient(
                    IEDMS_DXPServerManagerHelper.GetDiscoveryService(EDP.Utils.GetDXPServerManager()).ProjectsServiceUrl(),
                    () => Vault.GetSessionHandle());

                var project = projectsClient.GetProjectByGuid(projectGuid);
                // A folder of project type with no matching server project is deleted as a plain
                // folder instead.
                if (project == null)
                {
                    DeleteFolders(new List<VaultFolderWrapper> { projectFolder });
                    continue;
                }

                if (!useThatModeForAllProjects)
                {
                    var result = ShowProjectDeleteConfirmation(projectFolders, projectFolder, ref useThatModeForAllProjects);
                    switch (result)
                    {
                        // Cancel skips only this project; the loop continues and asks about the
                        // next one.
                        case TaskDialogResult.trCancel:
                            continue;
                        // Buttons 1 to 3 follow the order of the option texts in
                        // ShowProjectDeleteConfirmation: project only, project with linked data,
                        // delete all.
                        case TaskDialogResult.trButton1:
                            hierarchicalDeleteMode = ProjectDeleteMode.DeleteProject;
                            break;
                        case TaskDialogResult.trButton2:
                            hierarchicalDeleteMode = ProjectDeleteMode.DeleteProjectWithLinkedData;
                            break;
                        case TaskDialogResult.trButton3:
                            hierarchicalDeleteMode = ProjectDeleteMode.DeleteAll;
                            break;
                    }
                }

                try
                {
                    projectsClient.DeleteProjectOptional(project, hierarchicalDeleteMode);
                    treePresenter.DeleteNode(projectGuid);
                }
                catch (Exception e)
                {
                    MessageManager.Instance.ShowExtendedMessage(Properties.Resources.Title_DeleteFolderErrors, $"{projectFolder.Hrid} folder could not be deleted", new List<string> { e.Message });
                }
            }
        }

        /// <summary>
        /// A single project gets the plain task dialog. Several projects get the extended dialog,
        /// whose verification checkbox writes back into useThatModeForAllProjects by ref.
        /// </summary>
        private TaskDialogResult ShowProjectDeleteConfirmation(IList<VaultFolderWrapper> projectFolders, VaultFolderWrapper projectFolder, ref bool useThatModeForAllProjects)
        {
            var positions = new List<string>
            {
                $"Delete Project Only.\n" +
                    $"Delete only {projectFolder.Hrid} project, leaving the folder and the linked content untouched." +
                    $"Project repository will be archived and can be restored only with the help of the IT department.",

                $"Delete Project and Folder Content\n" +
                    $"Delete only {projectFolder.Hrid} project , it’s folder and the content that is stored in the folder. It may include " +
                    $"the released data. There will be no way to restore the data afterward.",

                $"Delete Project and Linked Items\n" +
                    $"Project {projectFolder.Hrid} will be deleted with folder and all the linked data, such as all releases, repository and folder. " +
                    $"There will be no way to restore the data afterward. Not recommended."
            };

            var caption = "Delete Project";
            var useThatModeForAllProjectsCaption = "Use this action for all projects";
            return projectFolders.Count == 1 ?
                DXP.Utils.RunTaskDialog(caption, string.Empty, positions, TaskDialogIcon.Warning, false) :
                DXP.Utils.RunTaskDialogEx(caption, Empty, Empty, positions, TaskDialogIcon.Warning, ref useThatModeForAllProjects, verifyCaption: useThatModeForAllProjectsCaption);
        }

        /// <summary>
        /// Deletes nothing at all if any selected folder or its subfolders still contain items.
        /// Otherwise it deletes each selected subtree, deepest folders first, in one vault call per
        /// subtree.
        /// </summary>
        private void DeleteFolders(IList<VaultFolderWrapper> selectedNodes)
        {
            var errors = new List<string>();

            var validNodes = CheckFoldersForContainedItems(selectedNodes, errors);
            // Drops nodes whose ancestor is also selected, since deleting the ancestor's subtree
            // already covers them.
            validNodes = RemoveAlreadySelectedViaParents(validNodes);

            if (errors.Any())
            {
                // With 2 blocked folders, for example, the label is "folders" in lower case,
                // followed by the folder HRIDs separated by commas.
                var msgForShow = new List<string>
                {
                    string.Format(Text_CantDeleteFolders, GetFoldersLabel(errors.Count).ToLower()),
                    Environment.NewLine,
                    string.Join(", ", errors)
                };
                MessageManager.Instance.ShowExtendedMessage(Properties.Resources.Title_DeleteFolderErrors, Empty, msgForShow);
                return;
            }

            List<string> listToDelete = new List<string>();
            foreach (var node in validNodes)
            {
                listToDelete.Clear();
                CollectFolderGuidesToRemove(listToDelete, node);
                // The reversed list puts the deepest folders first, and the vault call receives
                // them in that order joined by "|".
                listToDelete.Reverse();

                var idOrSepString = string.Join("|", listToDelete);
                TEDMS_VaultFlagSet flags = new TEDMS_VaultFlagSet();
                var result = IEDMS_VaultHelper.DeleteFolders(Vault, idOrSepString, flags);
                result.WaitUntilDone();
                IEDM_RecordResultList resultList = result.GetResult();

                // The result records are matched to listToDelete by position. A missing or failed
                // record adds an error, and that folder's node stays in the tree.
                for (int nIndex = 0; nIndex < listToDelete.Count; ++nIndex)
                {
                    if (!GetResultForDeleteFolder(nIndex, resultList, out var error))
                    {
                        errors.Add(error);
                        // Each error is followed by a newline entry so the messages appear on
                        // separate lines in the final message.
                        errors.Add(Environment.NewLine);
                        continue;
                    }

                    string ifolderGUID = listToDelete[nIndex];
                    treePresenter.DeleteNode(ifolderGUID);
                }
            }

            if (errors.Any())
            {
                MessageManager.Instance.ShowExtendedMessage(Properties.Resources.Title_DeleteFolderErrors, ErrorFoldersCouldNotBeDeleted, errors);
            }
        }

        /// <summary>
        /// Edits the node in place: the node is passed as node and the parent is null, so
        /// UpdateNode refreshes it rather than adding it. Nothing happens unless the node is a
        /// VaultFolderWrapper with a folder tag.
        /// </summary>
        private void Command_FolderProperties(ITreeNode node)
        {
            var folder = (node as VaultFolderWrapper)?.Tag as IULB_Folder;

            if (FolderProperties != null && folder != null)
            {
                UpdateFolderProperties(Properties.Resources.CaptionEditFolder, folder, false, null, node);
            }
        }

        private void Command_ProjectPermissions(ITreeNode node)
        {
            var projectsService = EDP.Utils.GetDXPServerManager().GetProjectsService();
            // The project is looked up by the node's GUID; a null node produces a null GUID.
            var projectGuid = (node as VaultFolderWrapper)?.Guid;
            string errorString;
            IEDMS_ManagedProject project = IEDMS_ManagedProjectsServiceHelper.GetProjectByGUID(projectsService, projectGuid, out errorString);
            GlobalVars.EDesignData.ExecuteManagedProjectPermissionForm(project);
        }

        private void CommandAddToContentCart()
        {
            // The checks are repeated at click time, so the handler refuses modal mode and
            // non-acquirable folders even when it is invoked directly.
            if (Vault == null || IsModal || !IsAcquirableFolder(SelectedFolder))
                return;

            if (VaultAcquisitionServer != null)
            {
                var folderToAcquire = new ADStrings();
                folderToAcquire.Add(SelectedFolder.GetGUID());
                // Sends a one-element GUID list for the current vault to the acquisition dialog.
                VaultAcquisitionServer.RunAcquisitionDialogForFolders(Vault.GetVaultGUID(), folderToAcquire);
            }
        }

        private void Command_MoveFolder()
        {
            string parentFolderGuid = SelectedFolder.GetParentFolderGUID();
            if (Vault == null || !SelectedFolders.Any())
                return;

            // The caption ends with a space, for example "Move Folders ".
            string moveCaption = $"{Properties.Resources.Text_Move} {GetFoldersLabel(SelectedFolders.Count)} ";

            TVaultExplorerPanelsSet panels = new TVaultExplorerPanelsSet(TVaultExplorerPanels.evdPanel_Folders);
            TBrowseItemsOptionSet browseOptions = new TBrowseItemsOptionSet(new[]
            {
                TBrowseItemsOption.evdBIO_RestrictBrowseToCurrentVault
            });
            // The picker is reset to show only the folders panel and is limited to browsing the
            // current vault.
            VaultManager.Instance.ResetModalVaultExplorer(moveCaption, panels, browseOptions, "", "", false, true, false);

            var form = VaultManager.Instance.ModalVaultExplorer;
            form.SetState_RefreshCurrentVault();
            // The picker opens at the parent of the first selected folder.
            form.SetState_Vault(true, Vault.GetVaultGUID(), parentFolderGuid);

            if (IVaultExplorerFormHelper.AsForm(form).ShowModal() == (int)TVaultExplorerModalResult.evdMR_OK)
            {
                // On OK, the whole selection is moved into the folder picked, and
                // treePresenter.MoveNodes is passed as the callback that updates the tree.
                VaultItemsMoveManager.ExecuteMoveNodes(IVaultExplorerFormHelper.CurrentFolder(form), selection, Vault, "Hrid", treePresenter.MoveNodes);
            }
        }

        private void CommandRemoveComponents()
        {
            if (Vault == null || !SelectedFolders.Any())
                return;

            var selectedFolders = SelectedFolders;
            // HRIDs are listed comma-separated in the confirmation, for example "A, B".
            var hridsString = string.Join(", ", selectedFolders.Select(folder => folder.GetHRID()));
            if (!EDMS.ShowConfirmYesNo(string.Format(Text_ConfirmRemoveComponents, hridsString), Properties.Resources.Title_ConfirmDelete))
                return;

            // Builds one Folder-type target per selected real folder for the hierarchical delete
            // manager.
            var deleteTargets = new List<THierarchicalDeleteTarget>();
            foreach (var selectedFolder in selectedFolders)
            {
                var deleteTarget = new THierarchicalDeleteTarget
                {
                    GUID = selectedFolder.GetGUID(),
                    Type = THierarchicalDeleteTargetType.Folder
                };
                deleteTargets.Add(deleteTarget);
            }

            var vm = new HierarchicDeleteViewModel();
            var window = new HierarchicDeleteDialog(vm);
            var deleteManager = new HierarchicalDeleteManager(Vault, vm, window);
            deleteManager.RemoveComponents(deleteTargets);

            // The vault is refreshed after RemoveComponents returns, whatever the outcome.
            CommandRefreshVault();
        }

        private void Command_RefreshLibraryHealth()
        {
            RefreshLibraryHealthClick?.Invoke(this, EventArgs.Empty);
        }

        #region Private Methods

        /// <summary>
        /// No parent GUID is set, so the new folder is top-level. An empty folderType leaves the
        /// type for the dialog to decide, and the dialog gets no parent node.
        /// </summary>
        public void CommandAddTopFolderBase(string folderType, IEDMS_Vault currentVault)
        {
            if (currentVault == null || FolderProperties == null)
                return;

            var folder = IEDMS_VaultHelper.CreateFolder(currentVault);
            if (!string.IsNullOrWhiteSpace(folderType))
            {
                folder.SetFolderTypeGUID(folderType);
            }

            UpdateFolderProperties(Properties.Resources.MenuHeader_AddTopLevelFolder, folder, true, vault: currentVault);
        }

        /// <summary>
        /// Split node selection into valid (can be deleted or deletion can be attempted) and 
        /// invalid. 
        /// </summary>
        /// <param name="selectedNodes">Selected nodes list.</param>
        /// <param name="errorFolderNames">On return contains selected but invalid folders.</param>
        private List<ITreeNode> CheckFoldersForContainedItems(ICollection<VaultFolderWrapper> selectedNodes, List<string> errorFolderNames)
        {
            var validNodes = new List<ITreeNode>();

            foreach (var nodeToDelete in selectedNodes)
            {
                // Only the containsItems flag is used; the returned string is discarded.
                GetSubfolderGuids(nodeToDelete.Guid, out var containsItems);
                if (containsItems)
                {
                    // Blocked folders are reported by HRID, and these names later appear in the
                    // error message.
                    errorFolderNames.Add(nodeToDelete.Hrid);
                    continue;
                }

                validNodes.Add(nodeToDelete);
            }

            return validNodes;
        }

        private List<ITreeNode> RemoveAlreadySelectedViaParents(IList<ITreeNode> nodes)
        {
            // Pairs each node with its folder GUID and its ancestor path. Nodes without a folder
            // tag are dropped here and so are never deleted.
            var itemAButSelectedNodeIdsByPair = nodes
                .Select(n => new
                {
                    Node = n,
                    Guid = (n.Tag as IULB_Folder)?.GetGUID()
                })
                .Where(i => i.Guid != null)
                .Select(i => new
                {
                    i.Node,
                    i.Guid,
                    ParentGuids = CombinePathFromParentGuids(i.Node)
                }).ToArray();

            var allGuids = itemAButSelectedNodeIdsByPair.Select(i => i.Guid).ToArray();
            // The ancestor path is a single string, so the test is a substring match. For example,
            // if A and its grandchild C are both selected, C's path contains A's GUID and C is
            // dropped.
            var filtered =
                (from i in itemAButSelectedNodeIdsByPair
                 where !allGuids.Any(i.ParentGuids.Contains)
                 select i.Node).ToList();

            return filtered;
        }

        /// <summary>
        /// Calculate the virtual path from parent guids. Nodes refer to parent nodes by their tags.
        /// </summary>
        /// <param name="treeNode">Start node.</param>
        private string CombinePathFromParentGuids(ITreeNode treeNode)
        {
            // A node without a folder tag contributes an empty path.
            if (!(treeNode?.Tag is IULB_Folder folder))
            {
                return string.Empty;
            }

            if (treeNode.ParentNode != null)
            {
                // Recursion builds the path from the root down. For C under B under A, where A's
                // parent GUID is P, the result is P\A\B.
                return Path.Combine(CombinePathFromParentGuids(treeNode.ParentNode), folder.GetParentFolderGUID());
            }

            return folder.GetParentFolderGUID() ?? string.Empty;
        }

        /// <summary>
        /// Recursive enumeration of subfolders, concatenating specified folder guids as recursive call arguments. 
        /// </summary>
        /// <param name="foldersGuids">Guids that must be concatenated by '|'.</param>
        /// <param name="containsItems">On end of recursion, true means that folder or its subfolders contain anything (except for roots). False otherwise.</param>
        private string GetSubfolderGuids(string foldersGuids, out bool containsItems)
        {
            // Descends one level per call: it counts items in all the current GUIDs at once and,
            // if there are none, gathers the next level's GUIDs and recurses.
            containsItems = false;
            if (string.IsNullOrWhiteSpace(foldersGuids))
            {
                return string.Empty;
            }

            // Blocking call that counts the items held directly in the pipe-joined folder GUIDs.
            var result = IEDMS_VaultHelper.GetFolderItemsCount(Vault, foldersGuids);
            result.WaitUntilDone();

            // Stops at the first level that holds anything. For example, with F containing S1 and
            // S2, S2 containing S3, and S3 holding one item, the calls go F, then "S1|S2", then
            // "S3", and containsItems ends up true.
            containsItems = result.GetItemsCount() > 0;
            if (!containsItems)
            {
                var resultEx = IEDMS_VaultHelper.GetFolders(Vault, foldersGuids);
                resultEx.WaitUntilDone();
                IInterfaceList folderNodes = resultEx.GetFolders();
                var subFoldersGuids = string.Join("|", Enumerable.Range(0, folderNodes.GetCount()).Select(folderNodes.Get).OfType<IULB_Folder>().Select(f => f.GetGUID()));
                // When no subfolders remain, the recursion ends with containsItems false.
                if (!string.IsNullOrEmpty(subFoldersGuids))
                {
                    return GetSubfolderGuids(subFoldersGuids, out containsItems);
                }

                return string.Empty;
            }

            return string.Empty;
        }

        private bool GetResultForDeleteFolder(int index, IEDM_RecordResultList recordResultList, out string error)
        {
            var success = false;
            error = Empty;
            // An index past the last record leaves success false, so a missing record counts as a
            // failure.
            if (index < recordResultList.GetRecordsCount())
            {
                var result = recordResultList.GetRecord(index);
                success = result.GetSuccess();
                error = result.GetMessage();
            }

            // A record that has a message counts as a failure even if its success flag is set.
            if (!IsNullOrWhiteSpace(error))
                success = false;

            if (!success)
            {
                // The error text falls back first to the list-level message and then to
                // Test_UnknownError, so a failure never has an empty message.
                if (IsNullOrWhiteSpace(error))
                    error = recordResultList.GetMessage();
                if (IsNullOrWhiteSpace(error))
                    error = Test_UnknownError;
            }

            return success;
        }

        /// <summary>
        /// Collects GUIDs level by level: first the given nodes, then all their children, and so
        /// on. Nodes without a folder tag add no GUID, but their children are still visited.
        /// </summary>
        private void CollectFolderGuidesToRemove(List<string> listToDelete, params ITreeNode[] nodes)
        {
            listToDelete.AddRange(GetULBFolders(nodes).Select(f => f.GetGUID()));

            var subNodes = nodes.SelectMany(n => n.Nodes);
            if (subNodes.Any())
            {
                CollectFolderGuidesToRemove(listToDelete, subNodes.ToArray());
            }
        }

        private bool IsAcquirableFolder(IULB_Folder folder)
        {
            // A null folder gives false. Only the literal type GUID also used by the generic add
            // action and the components type count as acquirable.
            return folder?.GetFolderTypeGUID() == "28E8A24F-56A4-4384-93B1-BEC0FB2687AD" || folder?.GetFolderTypeGUID() == Constants.COMPONENTS_FOLDER_TYPE_GUID;
        }

        #endregion Private Methods
    }
}
