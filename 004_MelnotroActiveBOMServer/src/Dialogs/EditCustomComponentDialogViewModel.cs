/*
 * Lists each item instance of a BOM item's catalog entry as a CustomComponentItem that can be
 * marked removed or restored. The marks are written back only when Apply runs. The commands work
 * on these rows: remove all, restore all, and toggle the selected rows with a title that says
 * which way the toggle will go.
 */
namespace Melnotro.ActiveBOM.Server.Dialogs
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Melnotro.BOM.Common.UI.Dialogs.Core;
    using Melnotro.BOM.Common.UI.Utils;
    using BOM;
    using Catalog;
    using DevExpress.Mvvm;
    using ViewModels;
    using Melnotro.Controls.Wpf;

    public class EditCustomComponentDialogViewModel : DialogViewModelBase
    {
		public BomItem BomItem { get; }

        public override string Title { get; } = "Change / Remove";

		public EditCustomComponentDialogViewModel(BomItem bomItem)
        {
            this.SelectedItems = new ObservableCollectionEx<CustomComponentItem>();
			this.BomItem = bomItem;
            // The rows are fixed at construction; the read-only wrapper lets callers watch them
            // but not add or remove rows.
            var items = new ObservableCollection<CustomComponentItem>(this.BomItem.CatalogItem.ItemInstances.Select(i => new CustomComponentItem(this, i)));
			this.Items = new ReadOnlyObservableCollection<CustomComponentItem>(items);
            
            // Each command is enabled only when it would change at least one row.
            this.RemoveAllCommand = new DelegateCommand(() => this.Items.ForEach(i => i.Remove()), () => this.Items.Any(i => !i.Removed));
            this.RemoveNoneCommand = new DelegateCommand(() => this.Items.ForEach(i => i.Restore()), () => this.Items.Any(i => i.Removed));

            // If any selected row is not yet removed, the whole selection is removed; otherwise
            // all of it is restored. The command is disabled for a null or empty selection. For a
            // null selection the title defaults to "Remove Selected".
            this.ToggleRemoveSelectedCommand = new TitledCommand<ICollection<CustomComponentItem>>(
                ii => 
                    this.ToggleRemoved(ii, ii.Any(i => !i.Removed)),
                    ii => 
                        new CommandState(ii?.Any() ?? false, (ii?.Any(i => !i.Removed) ?? true) ? "Remove Selected" : "Restore Selected")
                );

            // Error state is computed once for every row before the dialog is shown.
            this.Items.ForEach(i => i.UpdateErrors());
        }

        public ReadOnlyObservableCollection<CustomComponentItem> Items { get; }

        public System.Windows.Input.ICommand RemoveAllCommand { get; }

        public System.Windows.Input.ICommand RemoveNoneCommand { get; }

        public TitledCommand<ICollection<CustomComponentItem>> ToggleRemoveSelectedCommand { get; }

        public void Apply()
        {
            // All rows apply inside one Changing.BeginEnd scope. The using block ends that scope
            // even if an item's Apply throws.
            using (this.BomItem.Bom.Changing.BeginEnd())
            {
                foreach (var item in this.Items)
                {
                    item.Apply();
                }
            }
        }

        public ObservableCollectionEx<CustomComponentItem> SelectedItems { get; }


        private void ToggleRemoved(ICollection<CustomComponentItem> targetItems, bool performRemove)
        {
            foreach (var targetItem in targetItems)
            {
                if (performRemove)
                {
                    targetItem.Remove();
                }
                else
                {
                    targetItem.Restore();
                }
            }
        }
    }
}
