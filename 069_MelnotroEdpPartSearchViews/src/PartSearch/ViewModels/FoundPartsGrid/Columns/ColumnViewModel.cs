/*
 * Holds one grid column's state for binding: type, id, category, display width, sort order and
 * sort index. Width, SortOrder and SortIndex raise change notifications through Set.
 */
using Melnotro.Controls.Wpf;
using DevExpress.Data;
using DevExpress.Xpf.Grid;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.Columns
{
    public class ColumnViewModel : ColumnDisplayViewModel
    {
        public const double PartNumberColumnSimpleViewMaxWidth = 200;

        /// <summary>
        /// The width passed to the constructor is stored here; 201 is only the field's initial
        /// value.
        /// </summary>
        private GridColumnWidth width = 200 + 1;
        private ColumnSortOrder sortOrder;
        private int sortIndex;

        public ColumnType Type { get; set; }
        public GridColumnWidth Width
        {
            get => width;
            set => Set(ref width, value);
        }

        public ColumnSortOrder SortOrder
        {
            get => sortOrder;
            set => Set(ref sortOrder, value);
        }

        public string Id { get; }
        public string CategoryId { get; private set; }

        public int SortIndex
        {
            get => sortIndex;
            set => Set(ref sortIndex, value);
        }
        /// <summary>
        /// Assigns the fields directly, so construction raises no change notifications. The double
        /// width, including NaN from settings, converts implicitly to GridColumnWidth.
        /// </summary>
        public ColumnViewModel(string id, string displayName, ColumnType type, bool isVisible,
            int sortIndex, double width, string categoryId)
        {
            DisplayName = displayName;
            Type = type;
            IsVisible = isVisible;
            Id = id;
            CategoryId = categoryId;
            this.sortIndex = sortIndex;
            this.width = width;
        }

        /// <summary>
        /// CategoryId can change only here, and doing so raises no change notification.
        /// </summary>
        public void UpdateCategoryId(string id)
        {
            CategoryId = id;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
