/*
 * Holds what one folder details pane shows, with no loading of its own. SetState takes the vault,
 * folder, context and settings, clears the selection and raises one change for every binding.
 * SetStatePaging records the paging the folder's view reports, while ChangePage and ChangeView
 * only raise events for the owner to act on. The browse options live in a private field that the
 * Load and Save methods copy from and to an async context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Rt_EDMS;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Entities.SDK.FolderEntities;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Managers.FolderCache;
using VaultExplorer.Common.Utils;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// A folder's details pane: the id of the folder view it belongs to, its own header panel, the
    /// vault, folder, context and settings it shows (no load of its own is started), the items the
    /// folder's view selected, the paging the view reported (a page asked for raises
    /// OnPageChange), the user's browse options, and a virtual folder's view shown instead.
    /// </summary>
    public class FolderDetailsViewModel : NotifyPropertyChangedBase, IFolderDetailsView
    {
        private string id;
        private bool isEmptyMessageVisible;
        private IPluginVirtualFolderView pluginView;
        /// <summary>
        /// All three flags start false until LoadUserDefinedBrowseItemsOptions replaces them.
        /// </summary>
        private FolderItemsShowInfo browseOptions = new FolderItemsShowInfo(false, false, false);

        public string Id
        {
            get => id;
            set => Set(ref id, value);
        }

        public FolderDetailsHeaderViewModel HeaderModel { get; } = new FolderDetailsHeaderViewModel();

        /// <summary>
        /// Owners reached through the interface get the same header instance as HeaderModel.
        /// </summary>
        IFolderDetailsHeaderView IFolderDetailsHeaderViewOwner.HeaderView => HeaderModel;

        public IEDMS_Vault Vault { get; private set; }

        public IULB_Folder Folder { get; private set; }

        public IULB_Folder CurrentFolder => Folder;

        public IEDM_AsyncContext Context { get; private set; }

        public Dictionary<string, string> Settings { get; private set; }

        public bool IsModal { get; set; }

        public FolderDetailsFrame FolderDetailsFrame { get; set; }

        public int DefaultPageSize => 100;

        public int CurrentPage { get; private set; }

        public int PageSize { get; private set; }

        public int TotalItemsCount { get; private set; }

        public int CurrentPageItemsCount { get; private set; }

        /// <summary>The items and revisions the folder's view selected (its view sets them).</summary>
        public List<IULB_Item> SelectedItems { get; } = new List<IULB_Item>();

        public List<IULB_ItemRevision> SelectedRevisions { get; } = new List<IULB_ItemRevision>();

        public rt_basic.IInterfaceList GetSelectedItems => SelectedItems.CreateInterfaceListDxp(i => i);

        public rt_basic.IInterfaceList GetSelectedRevisions => SelectedRevisions.CreateInterfaceListDxp(r => r);

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        public IULB_Item GetSelectedItem => SelectedItems.FirstOrDefault();

        public IULB_ItemRevision GetSelectedRevision => SelectedRevisions.FirstOrDefault();

        public bool IsEmptyMessageVisible
        {
            get => isEmptyMessageVisible;
            private set => Set(ref isEmptyMessageVisible, value);
        }

        /// <summary>The virtual folder's view shown instead of the folder's items; null for the folder's own.</summary>
        public IPluginVirtualFolderView PluginView
        {
            get => pluginView;
            private set => Set(ref pluginView, value);
        }

        public event EventHandler<PagingEventArgs> OnPageChange;

        public event EventHandler<FolderSettingsEventArgs> OnViewOptionsChanged;

        /// <summary>
        /// Always returns false. A null folder turns the empty message on, and a folder turns it
        /// off.
        /// </summary>
        public bool SetState(IEDMS_Vault vault, IULB_Folder folder, IEDM_AsyncContext context, Dictionary<string, string> settings = null)
        {
            Vault = vault;
            Folder = folder;
            Context = context;
            Settings = settings;
            // A new folder starts with no selection, so stale items from the previous folder can't
            // reach GetSelectedItems.
            SelectedItems.Clear();
            SelectedRevisions.Clear();
            IsEmptyMessageVisible = folder == null;
            // Runs last, so bindings read the values just set.
            Refresh();
            return false;
        }

        /// <summary>
        /// The empty property name makes WPF bindings re-read every property of the view model.
        /// </summary>
        public void Refresh() => RaisePropertyChanged(string.Empty);

        /// <summary>
        /// With all three values null, the empty message becomes visible.
        /// </summary>
        public void Reset() => SetState(null, null, null);

        public void ShowEmptyMessage(bool show) => IsEmptyMessageVisible = show;

        public void SetStatePaging(int currentPage, int pageSize, int totalItemsCount, int currentPageItemsCount)
        {
            CurrentPage = currentPage;
            PageSize = pageSize;
            TotalItemsCount = totalItemsCount;
            CurrentPageItemsCount = currentPageItemsCount;
            // Only CurrentPage's change is raised. Bindings on PageSize or either count show their
            // new values after the next Refresh.
            RaisePropertyChanged(nameof(CurrentPage));
        }

        /// <summary>Asks for the page that many pages on (back when negative).</summary>
        public void ChangePage(int deltaPage) => OnPageChange?.Invoke(this, new PagingEventArgs { DeltaPage = deltaPage });

        /// <summary>The user chose another view (aspect) of the folder.</summary>
        public void ChangeView(string aspectName) => OnViewOptionsChanged?.Invoke(this, new FolderSettingsEventArgs { AspectName = aspectName });

        public void SaveUserDefinedBrowseItemsOptions(IEDM_AsyncContext context)
        {
            // Without a context, nothing is written.
            if (context == null)
                return;
            // The flags are stored as bool.ToString() text, that is "True" or "False".
            context.SetParameter("Nav_ShowAllPages", browseOptions.AllPages.ToString());
            context.SetParameter("Nav_ShowHiddenItems", browseOptions.HiddenItems.ToString());
            context.SetParameter("Nav_ShowLatestRevisions", browseOptions.LatestRevisions.ToString());
        }

        public void LoadUserDefinedBrowseItemsOptions(IEDM_AsyncContext context)
        {
            // With a null context, the previous options stay in use.
            if (context != null)
                browseOptions = context.GetShowFolderOptions();
        }

        /// <summary>
        /// Clearing PluginView makes the pane show the folder's own items again.
        /// </summary>
        public void ActivateDefaultView() => PluginView = null;

        public void ClearCache() => FoldersCacheStateManager.ClearStates();

        public void SetPlugin(IPluginVirtualFolderView plugin) => PluginView = plugin;

        /// <summary>
        /// Drops selected entries whose GUIDs are in the list, ignoring case, so "ABC" removes an
        /// item whose GUID is "abc".
        /// </summary>
        public void NotifyItemsDeleted(List<string> itemGuids)
        {
            SelectedItems.RemoveAll(i => itemGuids.Contains(i.GetGUID(), StringComparer.OrdinalIgnoreCase));
            // Revisions are matched by their item's GUID, so deleting an item also drops every
            // selected revision of it.
            SelectedRevisions.RemoveAll(r => itemGuids.Contains(r.GetItemGUID(), StringComparer.OrdinalIgnoreCase));
        }
    }
}
