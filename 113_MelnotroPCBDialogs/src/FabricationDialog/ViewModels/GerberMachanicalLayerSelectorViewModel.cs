using System.Collections.ObjectModel;
using Melnotro.Common.Dialogs.FabricationDialog.ViewModels;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// The dialog choosing the mechanical layers added to a group of plots: its title, the layers'
    /// columns and rows (a check box each), and whether the rows are being updated together.
    /// </summary>
    public class GerberMachanicalLayerSelectorViewModel : NotifyPropertyChangedBase
    {
        private string title;
        private ObservableCollection<TreeViewControlColumn> treeViewColumnData;
        private ObservableItemsCollection<TreeViewControlRow> treeViewData;

        public string Title
        {
            get => title;
            set => Set(ref title, value);
        }

        public ObservableCollection<TreeViewControlColumn> TreeViewColumnData
        {
            get => treeViewColumnData;
            set => Set(ref treeViewColumnData, value);
        }

        public ObservableItemsCollection<TreeViewControlRow> TreeViewData
        {
            get => treeViewData;
            set => Set(ref treeViewData, value);
        }

        /// <summary>Set while all rows are checked at once, so the header's state is worked out once at the end.</summary>
        public bool IsUpdating { get; set; }
    }
}
