using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.ColumnSettings;
using Rt_EDesignData;
using Rt_EDMS;
using VaultExplorer.Common.Entities.SDK;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces.DynamicButtons;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Wpf.Classes;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// The view model of a plug-in's virtual folder (its id, the vault the explorer hands it, its
    /// header, its grid's columns and popups): the explorer initializes it and sets its state with a
    /// vault; the subclass lists what the folder holds. Its updates reach the explorer through the
    /// plug-in (Updated).
    /// </summary>
    public abstract class AbstractVirtualFolderViewModel : NotifyPropertyChangedBase
    {
        /// <summary>The visible columns the user chose last, per columns key (kept while the program runs).</summary>
        private static readonly Dictionary<string, string[]> chosenColumns = new Dictionary<string, string[]>();

        protected AbstractVirtualFolderViewModel(string pluginId)
        {
            ID = pluginId;
        }

        public string ID { get; }

        public IEDMS_Vault Vault { get; internal set; }

        public FolderDetailsHeaderViewModel HeaderModel { get; } = new FolderDetailsHeaderViewModel();

        /// <summary>The buttons the folder adds to the folder details header.</summary>
        public List<IButtonDescriptor> HeaderButtons { get; } = new List<IButtonDescriptor>();

        /// <summary>The grid's columns by field name.</summary>
        public Dictionary<string, ColumnVisibilityViewModel> Columns { get; protected set; } = new Dictionary<string, ColumnVisibilityViewModel>();

        public virtual bool IsAvailable => Vault != null;

        public virtual bool IsVisible => IsAvailable;

        /// <summary>The key under which the grid's chosen columns are kept.</summary>
        protected abstract string KeyColumnsSettingsForItems { get; }

        protected IUserInteractionService UserInteractionService =>
            ComponentCompositionService.Instance?.TryResolve<IUserInteractionService>();

        /// <summary>Raised when the folder's content changed (not for a page change alone).</summary>
        public event EventHandler<VirtualFolderUpdateEventArgs> Updated;

        public virtual void Initialize(IEDMS_Vault vault, object arg)
        {
        }

        public virtual void Execute(object arg)
        {
        }

        public abstract void Refresh(bool isPaging = false);

        public void SetState(IEDMS_Vault vault, object arg)
        {
            Vault = vault;
            SetStateImpl(vault, arg);
        }

        protected virtual void SetStateImpl(IEDMS_Vault vault, object arg)
        {
        }

        protected void OnUpdated(bool isPaging = false, bool selectVirtualFolder = false)
        {
            if (!isPaging)
                Updated?.Invoke(this, new VirtualFolderUpdateEventArgs(selectVirtualFolder));
        }

        /// <summary>Whether the images are to be the big ones (the system's small icons are larger than 16 pixels).</summary>
        protected bool IsBigIconNeeded() => System.Windows.Forms.SystemInformation.SmallIconSize.Width > 16;

        /// <summary>Shows the columns the user chose last, else the given ones; the others are hidden.</summary>
        protected void ApplyColumnsVisibility(IEnumerable<string> defaultColumns)
        {
            string[] visible;
            lock (chosenColumns)
            {
                if (!chosenColumns.TryGetValue(KeyColumnsSettingsForItems, out visible))
                    visible = defaultColumns.ToArray();
            }
            foreach (var column in Columns.Values)
                column.Visible = visible.Contains(column.FieldName);
        }

        /// <summary>The user chose the grid's columns: the visible ones are kept for the folder.</summary>
        protected virtual void SelectColumnsImpl()
        {
            lock (chosenColumns)
                chosenColumns[KeyColumnsSettingsForItems] = Columns.Values.Where(c => c.Visible).Select(c => c.FieldName).ToArray();
        }

        /// <summary>
        /// The grid's context menu: over the column headers the columns are chosen, over the rows the
        /// host's items popup of the selection is shown.
        /// </summary>
        protected void DoShowContextMenu(GridCommandParameterBase parameter)
        {
            if (parameter is GridViewCommandParameter gridParameter && gridParameter.ScreenPosition.HasValue)
            {
                if (gridParameter.InColumnHeader || gridParameter.InGroupPanel)
                    SelectColumnsImpl();
                else
                    ShowExportDataPopup(gridParameter.ScreenPosition.Value);
            }
        }

        protected void ShowExportDataPopup(Point screenPosition)
        {
            if (!(DXP.GlobalVars.EDesignData is IEDesignData_VaultAspectItemsPopup popup))
                return;
            if (TrySetupExportDataPopup(popup, out var folder, out var items, out var revisions))
                popup.ShowItemsPopup(Vault, folder, items, revisions, CreateAndInitExportDataProvider(), (int)screenPosition.X, (int)screenPosition.Y);
        }

        /// <summary>Sets the popup up for the selection; false when nothing is to be shown.</summary>
        protected virtual bool TrySetupExportDataPopup(IEDesignData_VaultAspectItemsPopup popup,
            out IULB_Folder folder, out rt_basic.IInterfaceList items, out rt_basic.IInterfaceList revisions)
        {
            folder = null;
            items = revisions = null;
            return false;
        }

        protected virtual IEDMS_GridDataProvider CreateAndInitExportDataProvider() => null;

        /// <summary>Adds the popup's entry that navigates the explorer to the selected item.</summary>
        protected void AddNavigateToMenuItemToPopup(IEDesignData_VaultAspectItemsPopup popup, string itemName)
        {
            popup.AddMenuItem(new MenuItemAdapter(string.Format(Properties.Resources.Text_NavigateTo, itemName), (sender, e) => DoNavigateTo(null)));
        }

        /// <summary>Navigates the explorer to the vault, item and revision the selection names.</summary>
        public virtual void DoNavigateTo(object args)
        {
            if (GetItemNavigateToIDs(out var vaultID, out var itemID, out var revisionID))
                ExplorerNavigation.NavigateTo(vaultID, itemID, revisionID);
        }

        protected virtual bool GetItemNavigateToIDs(out string vaultID, out string itemID, out string revisionID)
        {
            vaultID = itemID = revisionID = string.Empty;
            return false;
        }
    }
}
