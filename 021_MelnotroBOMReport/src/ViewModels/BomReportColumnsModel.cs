/*
 * Holds the column view models shown in the report's column list and forwards each column's
 * property changes as a single ColumnChanged event. UpdateItems replaces the whole list at once
 * and moves the change subscriptions from the old columns to the new ones.
 */
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using ContextMenu = System.Windows.Controls.ContextMenu;
using Melnotro.BOM.Common.UI.Columns;
using System.Windows.Input;
using Melnotro.BOM.Common.UI;
using DevExpress.Mvvm;

namespace Melnotro.BOM.Report.ViewModels
{
    public class BomReportColumnsModel : ViewModelBase, IColumnsListViewModel
    {
        private readonly ObservableCollectionEx<IColumnViewModel> items;
        private string searchString;

        public IColumnViewModel SelectedItem { get; set; }

        public ObservableCollection<IColumnViewModel> Items => items;

        /// <summary>
        /// Casts every item, so the list must hold only BomReportColumn instances.
        /// </summary>
        public IEnumerable<BomReportColumn> BomColumns => items.Cast<BomReportColumn>();

        public ICommand AddColumnCommand { get; }

        public ICommand DeleteColumnCommand { get; }

        public BomReportColumnsModel()
        {
            items = new ObservableCollectionEx<IColumnViewModel>();
        }

        public void UpdateItems(IEnumerable<BomReportColumn> columns)
        {
            // Materialised first so the input sequence is enumerated once, before the list is
            // cleared.
            var filteredColumns = columns.ToList();

            // Change events are suppressed while the list is rebuilt. Unsubscribing the old
            // columns first keeps a removed column from still raising ColumnChanged.
            using (items.DeclareSuppressChangeEventsBlock())
            {
                items.Cast<BomReportColumn>().ForEach(column => column.PropertyChanged -= Column_PropertyChanged);
                items.Clear();
                items.AddRange(filteredColumns);
                items.Cast<BomReportColumn>().ForEach(column => column.PropertyChanged += Column_PropertyChanged);
            }
        }

        public void SetFilter(string filterString)
        {
            searchString = filterString;
        }

        public event PropertyChangedEventHandler ColumnChanged;

        private void Column_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ColumnChanged?.Invoke(sender, e);
        }
    }
}
