/*
 * Builds a filterable tree of part items from a server document's super-assemblies.
 * SetServerDocument refills the flat Items list from the document's data model, and
 * UpdateHierarchy then gives each item its children by matching ParentId to Id and fills RootItems
 * with the shown items that have no parent in the list. Setting Filter reruns UpdateHierarchy,
 * which then keeps only the items whose caption contains the text, ignoring case, and every item
 * above them. Any notification from the document calls SetServerDocument again with the stored
 * document, so the whole tree is rebuilt from scratch each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Controls.Wpf;
using MultiBoardAssembly.DocumentPanel.Contracts;
using MultiBoardAssembly.DocumentPanel.Helpers;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyTree;
using RT_MBA;
using RT_MBA.DataModel;
using RT_MBA.Notifications;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyTree
{
    /// <summary>
    /// The assembly tree of a multi-board assembly document: one item per part the document
    /// places, arranged by their parent ids. A filter keeps the items whose caption contains it and
    /// the items above them. The tree is rebuilt when the document notifies a change.
    /// </summary>
    public class AssemblyTreeViewModel : NotifyPropertyChangedBase, IAssemblyTreeViewModel, IMBA_NotificationSubscriber
    {
        private IMBA_ServerDocument serverDocument;
        private string filter = string.Empty;

        protected List<IAssemblyTreeItemViewModel> Items { get; } = new List<IAssemblyTreeItemViewModel>();

        public ObservableItemsCollection<IAssemblyTreeItemViewModel> RootItems { get; } = new ObservableItemsCollection<IAssemblyTreeItemViewModel>();

        public string Filter
        {
            get => filter;
            set
            {
                // Set returns false when the value has not changed, so no rebuild happens. A null
                // value is stored as an empty string, which turns filtering off.
                if (!Set(ref filter, value ?? string.Empty))
                    return;
                UpdateHierarchy(filter.Length > 0);
            }
        }

        public void SetServerDocument(IMBA_ServerDocument serverDocument)
        {
            this.serverDocument = serverDocument;
            // Items is cleared even when the document is null, which leaves an empty tree after
            // the rebuild below.
            Items.Clear();

            var parts = serverDocument?.GetState_DataModel()?.GetSuperAssemblies();
            // The count is 0 when the document, its data model or the list is null, so the loop
            // never runs.
            for (int i = 0, count = parts?.GetCount() ?? 0; i < count; i++)
            {
                // Entries that are not part data models are skipped and get no item.
                if (!(parts.GetItems(i) is IMBA_PartDataModel part))
                    continue;
                var item = new PartViewModelBase(this, new PartDataObject { PartType = part.GetPartType() });
                item.UpdateObjectState(part);
                Items.Add(item);
            }

            UpdateHierarchy(filter.Length > 0);
        }

        public IAssemblyTreeItemViewModel FindItem(Guid itemId) => RootItems.FindItemById(itemId);

        public void UpdateHierarchy(bool isFilter)
        {
            // With a filter, the set holds each matching item plus its whole parent chain, and the
            // hash set merges chains that share ancestors. For example, if C (parent B, parent A)
            // matches, then A, B and C are all shown. Without a filter, every item is shown.
            var shown = isFilter
                ? new HashSet<IAssemblyTreeItemViewModel>(Items.Where(Matches).SelectMany(Ancestry))
                : new HashSet<IAssemblyTreeItemViewModel>(Items);

            // Each item gets only its shown children, so a filtered-out branch disappears under
            // its parent as well as at the root.
            foreach (var item in Items)
                item.SetChildren(Items.Where(c => c.ParentId == item.Id && shown.Contains(c)), isFilter);

            // The collection's change events are held back while it is cleared and refilled.
            using (RootItems.DeclareSuppressChangeEventsBlock())
            {
                RootItems.Clear();
                // An item is a root when it is shown and its ParentId equals no item's Id. This
                // holds both for top items and for items whose parent is not in the list.
                foreach (var item in Items.Where(i => shown.Contains(i) && Items.All(p => p.Id != i.ParentId)))
                    RootItems.Add(item);
            }
        }

        /// <summary>The tree offers no context menu commands of its own.</summary>
        public void UpdateContextMenuCommands()
        {
        }

        public void ReceiveNotification([In][MarshalAs(UnmanagedType.Interface)] IMBA_Notification argNotification)
        {
            // The notification's content is not read; the tree is always rebuilt from the stored
            // document.
            SetServerDocument(serverDocument);
        }

        /// <summary>
        /// A null caption gives a null comparison, which is not &gt;= 0, so the item never matches.
        /// </summary>
        private bool Matches(IAssemblyTreeItemViewModel item) =>
            item.Caption?.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;

        private IEnumerable<IAssemblyTreeItemViewModel> Ancestry(IAssemblyTreeItemViewModel item)
        {
            // Walks up by ParentId until no item has that Id, yielding the item itself first.
            for (var current = item; current != null; current = Items.FirstOrDefault(p => p.Id == current.ParentId))
                yield return current;
        }
    }

    /// <summary>
    /// The tree the designer shows: a board and its PCB base made from plain data objects.
    /// </summary>
    public class AssemblyTreeViewModelDesignMode : AssemblyTreeViewModel
    {
        public AssemblyTreeViewModelDesignMode()
        {
            var board = new PartDataObject { Designator = "U1", Title = "Main board", PartFileName = "Main.PcbDoc" };
            Items.Add(new PartViewModelBase(this, board));
            // The PCB base takes the board's Id as its ParentId, so the hierarchy places it under
            // the board.
            Items.Add(new PCBBaseViewModel(this, new PartItemDataObject { ParentId = board.Id, ParentPartData = board }));
            // false shows every item unfiltered.
            UpdateHierarchy(false);
        }
    }
}
