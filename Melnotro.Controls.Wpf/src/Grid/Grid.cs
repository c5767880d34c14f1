using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Grid;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The views' data grid: a DevExpress GridControl that also reports each change of its
    /// dependency properties through <see cref="INotifyPropertyChanged"/>, named after the property,
    /// and shows only the rows a searched text is found in.
    /// </summary>
    public class Grid : GridControl, INotifyPropertyChanged
    {
        private string searchText;
        private bool filtering;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shows the rows in whose cells the text stands (in any case); all rows for no text.
        /// </summary>
        public void Search(string text)
        {
            searchText = text;
            if (!filtering)
            {
                filtering = true;
                CustomRowFilter += FilterBySearchText;
            }

            RefreshData();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(e.Property.Name));
        }

        private void FilterBySearchText(object sender, RowFilterEventArgs e)
        {
            if (string.IsNullOrEmpty(searchText))
            {
                return;
            }

            e.Visible = Columns.Any(column =>
                (Convert.ToString(GetListSourceValue(e.ListSourceRowIndex, column)) ?? string.Empty)
                .IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0);
            e.Handled = true;
        }
    }
}
