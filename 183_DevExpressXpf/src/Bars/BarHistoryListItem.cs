using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars {
    /// <summary>
    /// The list of undo (or redo) actions in a BarHistoryItem's drop-down. Picking an entry takes
    /// it and every entry above it: those actions go to the owner's UndoActions or RedoActions.
    /// </summary>
    public class BarHistoryListItem : BarLinkContainerItem {
        readonly BarHistoryItem owner;
        public BarHistoryListItem(BarHistoryItem owner) {
            this.owner = owner;
        }
        public bool IsUndoItem { get; set; }
        public Style ItemStyle { get; set; }
        public StyleSelector ItemStyleSelector { get; set; }
        /// <summary>
        /// The first count actions of the list are undone (or redone); a count of zero, or no
        /// list, does nothing.
        /// </summary>
        protected internal virtual void SelectActions(int count) {
            if(count <= 0 || ItemLinksSource == null)
                return;
            var actions = new ReadOnlyCollection<object>(ItemLinksSource.Cast<object>().Take(count).ToList());
            if(IsUndoItem)
                owner.UndoActions(actions);
            else
                owner.RedoActions(actions);
        }
    }

    /// <summary>The line under the history list that sums up how many actions are picked.</summary>
    public class BarHistoryListSummaryItem : BarItem {
        public bool IsUndoItem { get; set; }
    }
}
