// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Data;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Grid {
    /// <summary>Where a column or band is pinned: not at all, at the left or at the right edge.</summary>
    public enum FixedStyle {
        None,
        Left,
        Right,
    }

    /// <summary>What columns and bands share: header, width, visibility, pinning.</summary>
    public abstract class BaseColumn : DXFrameworkContentElement {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(BaseColumn), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(GridColumnWidth), typeof(BaseColumn), new FrameworkPropertyMetadata(new GridColumnWidth(double.NaN, false, true), OnWidthChanged));
        public static readonly DependencyProperty MinWidthProperty = DependencyProperty.Register("MinWidth", typeof(double), typeof(BaseColumn), new FrameworkPropertyMetadata(0d));
        public static readonly DependencyProperty ActualWidthProperty = DependencyProperty.Register("ActualWidth", typeof(double), typeof(BaseColumn), new FrameworkPropertyMetadata(0d));
        public static readonly DependencyProperty ActualHeaderWidthProperty = DependencyProperty.Register("ActualHeaderWidth", typeof(double), typeof(BaseColumn), new FrameworkPropertyMetadata(0d, (d, e) => ((BaseColumn)d).OnActualHeaderWidthChanged()));
        public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(bool), typeof(BaseColumn), new FrameworkPropertyMetadata(true, OnShownChanged));
        public static readonly DependencyProperty VisibleIndexProperty = DependencyProperty.Register("VisibleIndex", typeof(int), typeof(BaseColumn), new FrameworkPropertyMetadata(-1, OnShownChanged));
        public static readonly DependencyProperty FixedProperty = DependencyProperty.Register("Fixed", typeof(FixedStyle), typeof(BaseColumn), new FrameworkPropertyMetadata(FixedStyle.None, (d, e) => ((BaseColumn)d).OnFixedChanged()));
        public static readonly DependencyProperty FixedWidthProperty = DependencyProperty.Register("FixedWidth", typeof(bool), typeof(BaseColumn), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty HasRightSiblingProperty = DependencyProperty.Register("HasRightSibling", typeof(bool), typeof(BaseColumn), new FrameworkPropertyMetadata(false, (d, e) => ((BaseColumn)d).OnHasRightSiblingChanged()));
        public static readonly DependencyProperty HeaderTemplateProperty = DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(BaseColumn), new FrameworkPropertyMetadata(null));

        public object Header { get { return GetValue(HeaderProperty); } set { SetValue(HeaderProperty, value); } }
        public GridColumnWidth Width { get { return (GridColumnWidth)GetValue(WidthProperty); } set { SetValue(WidthProperty, value); } }
        public double MinWidth { get { return (double)GetValue(MinWidthProperty); } set { SetValue(MinWidthProperty, value); } }
        /// <summary>The width the column has: its pixel width, or 0 until a layout gives it one.</summary>
        public double ActualWidth { get { return (double)GetValue(ActualWidthProperty); } internal set { SetValue(ActualWidthProperty, value); } }
        public double ActualHeaderWidth { get { return (double)GetValue(ActualHeaderWidthProperty); } internal set { SetValue(ActualHeaderWidthProperty, value); } }
        public bool Visible { get { return (bool)GetValue(VisibleProperty); } set { SetValue(VisibleProperty, value); } }
        public int VisibleIndex { get { return (int)GetValue(VisibleIndexProperty); } set { SetValue(VisibleIndexProperty, value); } }
        public FixedStyle Fixed { get { return (FixedStyle)GetValue(FixedProperty); } set { SetValue(FixedProperty, value); } }
        public bool FixedWidth { get { return (bool)GetValue(FixedWidthProperty); } set { SetValue(FixedWidthProperty, value); } }
        public DataTemplate HeaderTemplate { get { return (DataTemplate)GetValue(HeaderTemplateProperty); } set { SetValue(HeaderTemplateProperty, value); } }
        /// <summary>The band this column or band sits in, if any.</summary>
        public BandBase ParentBand { get; internal set; }

        /// <summary>Raised when a property of the column changes.</summary>
        public event ColumnContentChangedEventHandler ContentChanged;

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
            base.OnPropertyChanged(e);
            ContentChanged?.Invoke(this, new ColumnContentChangedEventArgs(e.Property));
        }

        /// <summary>Called when <see cref="ActualHeaderWidth"/> changes.</summary>
        protected virtual void OnActualHeaderWidthChanged() {
        }

        /// <summary>Called when <see cref="Fixed"/> changes.</summary>
        protected virtual void OnFixedChanged() {
        }

        /// <summary>Called when <see cref="HasRightSiblingProperty"/> changes.</summary>
        protected virtual void OnHasRightSiblingChanged() {
        }

        /// <summary>A column's visibility or place changed: its view works out the shown columns again.</summary>
        private static void OnShownChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            (d as ColumnBase)?.View?.UpdateVisibleColumns();
        }

        private static void OnWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var width = (GridColumnWidth)e.NewValue;
            if (!width.IsAuto && !width.IsStar && !double.IsNaN(width.Value)) ((BaseColumn)d).ActualWidth = Math.Max(width.Value, ((BaseColumn)d).MinWidth);
        }
    }

    /// <summary>A column of a grid or tree list: the field it shows, how it sorts and edits.</summary>
    public abstract class ColumnBase : BaseColumn {
        public static readonly DependencyProperty FieldNameProperty = DependencyProperty.Register("FieldName", typeof(string), typeof(ColumnBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty ReadOnlyProperty = DependencyProperty.Register("ReadOnly", typeof(bool), typeof(ColumnBase), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty AllowEditingProperty = DependencyProperty.Register("AllowEditing", typeof(bool?), typeof(ColumnBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty AllowColumnFilteringProperty = DependencyProperty.Register("AllowColumnFiltering", typeof(bool?), typeof(ColumnBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty SortOrderProperty = DependencyProperty.Register("SortOrder", typeof(ColumnSortOrder), typeof(ColumnBase), new FrameworkPropertyMetadata(ColumnSortOrder.None));
        public static readonly DependencyProperty SortIndexProperty = DependencyProperty.Register("SortIndex", typeof(int), typeof(ColumnBase), new FrameworkPropertyMetadata(-1));
        public static readonly DependencyProperty SortModeProperty = DependencyProperty.Register("SortMode", typeof(ColumnSortMode), typeof(ColumnBase), new FrameworkPropertyMetadata(ColumnSortMode.Default));
        public static readonly DependencyProperty CellTemplateProperty = DependencyProperty.Register("CellTemplate", typeof(DataTemplate), typeof(ColumnBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty CellTemplateSelectorProperty = DependencyProperty.Register("CellTemplateSelector", typeof(DataTemplateSelector), typeof(ColumnBase), new FrameworkPropertyMetadata(null));

        public string FieldName { get { return (string)GetValue(FieldNameProperty); } set { SetValue(FieldNameProperty, value); } }
        public bool ReadOnly { get { return (bool)GetValue(ReadOnlyProperty); } set { SetValue(ReadOnlyProperty, value); } }
        public bool? AllowEditing { get { return (bool?)GetValue(AllowEditingProperty); } set { SetValue(AllowEditingProperty, value); } }
        public bool? AllowColumnFiltering { get { return (bool?)GetValue(AllowColumnFilteringProperty); } set { SetValue(AllowColumnFilteringProperty, value); } }
        public ColumnSortOrder SortOrder { get { return (ColumnSortOrder)GetValue(SortOrderProperty); } set { SetValue(SortOrderProperty, value); } }
        public int SortIndex { get { return (int)GetValue(SortIndexProperty); } set { SetValue(SortIndexProperty, value); } }
        /// <summary>Whether the rows are sorted by the column.</summary>
        public bool IsSorted { get { return SortOrder != ColumnSortOrder.None; } }
        public ColumnSortMode SortMode { get { return (ColumnSortMode)GetValue(SortModeProperty); } set { SetValue(SortModeProperty, value); } }
        public DataTemplate CellTemplate { get { return (DataTemplate)GetValue(CellTemplateProperty); } set { SetValue(CellTemplateProperty, value); } }
        public DataTemplateSelector CellTemplateSelector { get { return (DataTemplateSelector)GetValue(CellTemplateSelectorProperty); } set { SetValue(CellTemplateSelectorProperty, value); } }
        /// <summary>The template of the column's editor in the edit form.</summary>
        public DataTemplate EditFormTemplate { get; set; }
        /// <summary>A binding the column reads its values through instead of <see cref="FieldName"/>.</summary>
        public BindingBase Binding { get; set; }
        /// <summary>The grid the column belongs to, and that grid's view.</summary>
        internal DataControlBase OwnerControl { get; set; }
        public DataViewBase View { get { return OwnerControl?.ViewCoreInternal; } }
        /// <summary>Whether the column's header may be dragged when it is the only one (it may by default).</summary>
        protected virtual bool CanStartDragSingleColumn { get { return true; } }
        /// <summary>The type of the field's values, when the grid knows it.</summary>
        public Type FieldType { get; internal set; }
        /// <summary>Whether rows are grouped by the column: never, the stand-in's grid has no group rows.</summary>
        public bool IsGrouped { get { return false; } }
    }

    public delegate void ColumnContentChangedEventHandler(object sender, ColumnContentChangedEventArgs e);

    /// <summary>Which property of a column changed.</summary>
    public class ColumnContentChangedEventArgs : EventArgs {
        public ColumnContentChangedEventArgs(DependencyProperty property) {
            Property = property;
        }
        public DependencyProperty Property { get; }
    }

    /// <summary>A column of a <see cref="GridControl"/>.</summary>
    public class GridColumn : ColumnBase {
        /// <summary>The column's place among the grouped columns; -1 when the grid is not grouped by it.</summary>
        public int GroupIndex { get; set; } = -1;
    }

    /// <summary>A band: a header over a group of columns.</summary>
    public abstract class BandBase : BaseColumn {
        protected BandBase() {
            Columns = new ObservableCollection<GridColumn>();
            Columns.CollectionChanged += (s, e) => {
                if (e.NewItems != null) foreach (GridColumn c in e.NewItems) c.ParentBand = this;
            };
        }
        public ObservableCollection<GridColumn> Columns { get; }
    }

    /// <summary>A band of a <see cref="GridControl"/>.</summary>
    public class GridControlBand : BandBase {
    }

    /// <summary>The bands of a grid, in the order they were added.</summary>
    public class GridControlBandCollection : ObservableCollection<GridControlBand> {
        /// <summary>The stand-in applies each change of the bands at once: a batch of changes needs no bracket.</summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    /// <summary>The columns of a grid, in the order they were added.</summary>
    public class GridColumnCollection : ObservableCollection<GridColumn> {
        /// <summary>The stand-in applies each change of the columns at once: a batch of changes needs no bracket.</summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public GridColumn GetColumnByFieldName(string fieldName) { return this[fieldName]; }
        /// <summary>The column that shows the field, or null.</summary>
        public GridColumn this[string fieldName] {
            get {
                foreach (var c in this) if (c.FieldName == fieldName) return c;
                return null;
            }
        }
    }
}
