using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.ColumnSettings;
using VaultExplorer.Common.Classes;

namespace VaultExplorer.Common.Wpf.ViewModels.Columns
{
    /// <summary>How a grid column's rows are sorted: by the text shown, or by the view model (its custom sort handler).</summary>
    public enum GridColumnSortMode
    {
        DisplayText,
        Custom,
    }

    /// <summary>How a column's filter popup lists the values to choose.</summary>
    public enum GridColumnFilterPopupMode
    {
        AsCheckedListBoxWithTreeListFilter,
    }

    /// <summary>How a grid column gets its values.</summary>
    public enum GridColumnType
    {
        /// <summary>A property of the row, shown as it is.</summary>
        Visible,
        /// <summary>A real number read from the row's text value.</summary>
        BoundTextValueReal,
        /// <summary>Asked of the view model for each row (its unbound column data handler).</summary>
        UnBoundEventDriven,
    }

    /// <summary>
    /// A column of a folder aspect's grid: its field, header, place, size and what the user may do with it.
    /// </summary>
    public class ColumnViewModel : NotifyPropertyChangedBase
    {
        private bool visible = true;
        private int visibleIndex = -1;
        private int groupIndex = -1;
        private double width = double.NaN;

        public GridColumnType Type { get; set; }

        public string FieldName { get; set; }

        public string Header { get; set; }

        public GridColumnSortMode SortMode { get; set; }

        private GridColumnSortOrder sortOrder;

        public GridColumnSortOrder SortOrder
        {
            get => sortOrder;
            set => Set(ref sortOrder, value);
        }

        /// <summary>Whether a change in the filter popup filters at once (else when the popup is confirmed).</summary>
        public bool ImmediateUpdateColumnFilter { get; set; } = true;

        public GridColumnFilterPopupMode? FilterPopupMode { get; set; }

        public bool Visible
        {
            get => visible;
            set => Set(ref visible, value);
        }

        public int VisibleIndex
        {
            get => visibleIndex;
            set => Set(ref visibleIndex, value);
        }

        public int GroupIndex
        {
            get => groupIndex;
            set => Set(ref groupIndex, value);
        }

        public double Width
        {
            get => width;
            set => Set(ref width, value);
        }

        public double MinWidth { get; set; }

        public bool CanMove { get; set; } = true;

        public bool CanResize { get; set; } = true;

        public bool CanGroup { get; set; } = true;

        public bool CanSort { get; set; } = true;

        public bool CanFilter { get; set; } = true;

        public bool AllowBestFit { get; set; } = true;

        /// <summary>The column's field, header, visibility, place and grouping, for a column chooser.</summary>
        public ColumnVisibilityViewModel CloneVisibilityModel() => new ColumnVisibilityViewModel
        {
            FieldName = FieldName,
            Header = Header,
            Visible = Visible,
            VisibleIndex = VisibleIndex,
            GroupIndex = GroupIndex,
        };

        public override string ToString() => $"{FieldName} ({Header})";
    }

    /// <summary>A column whose cells are drawn with a template the view names.</summary>
    public class CustomCellTemplateColumnViewModel : ColumnViewModel
    {
        public string CellTemplateName { get; set; }
    }

    /// <summary>A column of text shown on one line.</summary>
    public class SingleLineTextColumnViewModel : ColumnViewModel
    {
    }

    /// <summary>A column of dates and times, shown in a display format.</summary>
    public class DateTimeColumnViewModel : ColumnViewModel
    {
        public string DisplayFormat { get; set; }
    }

    /// <summary>The column of the rows' content type icons.</summary>
    public class ContentTypeIconColumnViewModel : ColumnViewModel
    {
    }
}
