using DevExpress.Data;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// A column of the results grid: the field it shows, its header, whether it is shown, its
    /// width, sort and group.
    /// </summary>
    public class ColumnViewModel : NotifyPropertyChangedBase
    {
        private bool isVisible;
        private double width;
        private ColumnSortOrder sortOrder;
        private ColumnSortOrder groupSortOrder;
        private int groupIndex = -1;

        public ColumnViewModel(string fieldName, bool isVisible)
        {
            FieldName = fieldName;
            Header = fieldName;
            this.isVisible = isVisible;
            NeedsBestFit = true;
        }

        public string FieldName { get; }

        public string Header { get; }

        public bool NeedsBestFit { get; set; }

        public bool IsVisible
        {
            get => isVisible;
            set => Set(ref isVisible, value);
        }

        public double Width
        {
            get => width;
            set => Set(ref width, value);
        }

        public ColumnSortOrder SortOrder
        {
            get => sortOrder;
            set => Set(ref sortOrder, value);
        }

        public ColumnSortOrder GroupSortOrder
        {
            get => groupSortOrder;
            set => Set(ref groupSortOrder, value);
        }

        public int GroupIndex
        {
            get => groupIndex;
            set => Set(ref groupIndex, value);
        }

        public bool IsGrouped() => GroupIndex >= 0;
    }

    /// <summary>A header click asking the grid's rows to be sorted by a column.</summary>
    public class ColumnSortEventArgs
    {
        public string ColumnName { get; set; }

        public bool IsShiftPressed { get; set; }
    }
}
