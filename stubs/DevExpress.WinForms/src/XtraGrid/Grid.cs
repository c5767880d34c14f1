// Stand-in for DevExpress.XtraGrid of the DevExpress WinForms suite (see the README's stand-ins): a
// grid control built on a DataGridView, showing its main view's visible columns of its data source;
// views are made by name through the registrators the grid makes available.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (var v in views) Add(v);
        }
    }

    /// <summary>
    /// A grid: its views (the main one shown), the registrators that make views by name, and a
    /// DataGridView that shows the main view's visible columns, in their visible order, of the data source.
    /// </summary>
    public partial class GridControl : Control, ISupportInitialize, ISupportLookAndFeel
    {
        private readonly DataGridView dataGrid = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, ReadOnly = true,
            RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
        };
        private InfoCollection availableViews;
        private BaseView mainView;
        private object dataSource;

        public GridControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            ViewCollection = new ViewRepositoryCollection();
            Controls.Add(dataGrid);
        }

        public UserLookAndFeel LookAndFeel { get; }
        public bool IgnoreChildren => true;
        public ViewRepositoryCollection ViewCollection { get; }

        /// <summary>The view registrators, made on first use by <see cref="RegisterAvailableViewsCore"/>.</summary>
        public InfoCollection AvailableViews
        {
            get
            {
                if (availableViews == null)
                {
                    availableViews = new InfoCollection();
                    RegisterAvailableViewsCore(availableViews);
                }
                return availableViews;
            }
        }

        /// <summary>The view shown: the default view (<see cref="CreateDefaultView"/>) until one is set.</summary>
        public BaseView MainView
        {
            get
            {
                if (mainView == null)
                {
                    mainView = CreateDefaultView();
                    if (!ViewCollection.Contains(mainView)) ViewCollection.Add(mainView);
                }
                return mainView;
            }
            set
            {
                mainView = value;
                if (value != null) value.GridControl = this;
                RefreshDataGrid();
            }
        }

        public object DataSource { get => dataSource; set { dataSource = value; RefreshDataGrid(); } }

        /// <summary>A new view of the registrator of that name; an unknown name is an error.</summary>
        public BaseView CreateView(string viewName)
        {
            var registrator = AvailableViews[viewName] ?? throw new ArgumentException("No view is registered under the name '" + viewName + "'.");
            return registrator.CreateView(this);
        }

        protected virtual BaseView CreateDefaultView() => CreateView("GridView");

        protected virtual void RegisterAvailableViewsCore(InfoCollection collection) => collection.Add(new GridInfoRegistrator());

        /// <summary>Sets the paint style of every view.</summary>
        public void SwitchPaintStyle(string paintStyleName)
        {
            foreach (var view in ViewCollection) view.PaintStyleName = paintStyleName;
        }

        public void BeginInit() { }

        public void EndInit() => RefreshDataGrid();

        /// <summary>Shows the main view's visible columns and the data source in the DataGridView.</summary>
        public void RefreshDataGrid()
        {
            dataGrid.DataSource = null;
            dataGrid.Columns.Clear();
            if (mainView is ColumnView view)
                foreach (var column in view.Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                    dataGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = column.Caption, DataPropertyName = column.FieldName, Name = column.Name });
            dataGrid.DataSource = dataSource;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column: visible while its visible index is not negative.</summary>
    public partial class GridColumn
    {
        private int visibleIndex = -1;

        public string Name { get; set; } = "";
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public ColumnView View { get; internal set; }

        public int VisibleIndex
        {
            get => visibleIndex;
            set { visibleIndex = value < 0 ? -1 : value; View?.OnColumnsChanged(); }
        }

        /// <summary>Showing a hidden column puts it after the visible ones; hiding it sets the index to -1.</summary>
        public bool Visible
        {
            get => visibleIndex >= 0;
            set
            {
                if (value == Visible) return;
                VisibleIndex = value ? (View?.Columns.Cast<GridColumn>().Count(c => c.Visible) ?? 0) : -1;
            }
        }
    }

    public class GridColumnCollection : CollectionBase
    {
        public GridColumnCollection(ColumnView view) { View = view; }

        public ColumnView View { get; }

        public GridColumn this[int index] => (GridColumn)List[index];

        public GridColumn this[string fieldName] => List.Cast<GridColumn>().FirstOrDefault(c => c.FieldName == fieldName);

        public int Add(GridColumn column) => List.Add(column);

        public void AddRange(GridColumn[] columns)
        {
            foreach (var c in columns) Add(c);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((GridColumn)value).View = View;
            View?.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value) => View?.OnColumnsChanged();
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>Makes views of one kind, and their view info, under a view name.</summary>
    public abstract class BaseInfoRegistrator
    {
        public abstract string ViewName { get; }
        public abstract BaseView CreateView(GridControl grid);
        public abstract BaseViewInfo CreateViewInfo(BaseView view);
    }

    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName => "GridView";
        public override BaseView CreateView(GridControl grid) => new GridView(grid);
        public override BaseViewInfo CreateViewInfo(BaseView view) => new GridViewInfo(view as GridView);
    }

    /// <summary>The registrators a grid makes views with, by view name (the last one added of a name wins).</summary>
    public class InfoCollection : CollectionBase
    {
        public BaseInfoRegistrator this[string viewName] =>
            List.Cast<BaseInfoRegistrator>().LastOrDefault(r => r.ViewName == viewName);

        public int Add(BaseInfoRegistrator registrator) => List.Add(registrator);
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The appearances of a view's elements.</summary>
    public partial class ViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();

        public void Reset()
        {
            Row.Reset();
            HeaderPanel.Reset();
            FocusedRow.Reset();
            SelectedRow.Reset();
            Empty.Reset();
        }
    }

    /// <summary>A view of a grid; its view info comes from the registrator of its view name.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl grid;

        protected BaseView() { }

        protected BaseView(GridControl grid) { GridControl = grid; }

        public virtual string ViewName => "BaseView";
        public string Name { get; set; } = "";
        public string PaintStyleName { get; set; } = "Default";
        public ViewAppearances Appearance { get; } = new ViewAppearances();

        public GridControl GridControl
        {
            get => grid;
            set { grid = value; }
        }

        public BaseViewInfo ViewInfo =>
            (grid?.AvailableViews[ViewName] ?? new GridInfoRegistrator()).CreateViewInfo(this);

        public void BeginInit() { }

        public void EndInit() => OnColumnsChanged();

        protected internal virtual void OnColumnsChanged()
        {
            if (grid != null && grid.MainView == this) grid.RefreshDataGrid();
        }
    }

    public abstract class ColumnView : BaseView
    {
        protected ColumnView() { Columns = new GridColumnCollection(this); }
        protected ColumnView(GridControl grid) : base(grid) { Columns = new GridColumnCollection(this); }
        public GridColumnCollection Columns { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public abstract class BaseViewInfo
    {
        protected BaseViewInfo(BaseView view) { View = view; }
        public BaseView View { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl grid) : base(grid) { }
        public override string ViewName => "GridView";

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// The layout of a grid view's column headers: one header a visible column, in visible order, each
    /// with its filter button (shown when the column is filtered), its caption beside the shown buttons.
    /// </summary>
    public class GridViewInfo : BaseViewInfo
    {
        public GridViewInfo(GridView view) : base(view)
        {
            Painter = new GridPainter();
        }

        public new GridView View => (GridView)base.View;

        public GridPainter Painter { get; }

        public GridColumnInfoArgs[] CalcColumnsInfo()
        {
            var result = View.Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c =>
            {
                var ci = new GridColumnInfoArgs(c) { Bounds = new Rectangle(0, 0, 100, 20) };
                ci.InnerElements.Add(new DrawElementInfo(new GridFilterButtonInfoArgs()) { Visible = false, Size = new Size(16, 16) });
                CalcColumnInfoState(ci);
                Painter.ElementsPainter.Column.CalcObjectBounds(ci);
                return ci;
            }).ToArray();
            int x = 0;
            foreach (var ci in result)
            {
                ci.Bounds = new Rectangle(x, 0, ci.Bounds.Width, ci.Bounds.Height);
                x += ci.Bounds.Width;
            }
            return result;
        }

        /// <summary>Shows each filter button as its column's filter state says.</summary>
        protected virtual void CalcColumnInfoState(GridColumnInfoArgs ci)
        {
            foreach (DrawElementInfo element in ci.InnerElements)
                if (element.ElementInfo is GridFilterButtonInfoArgs button)
                    element.Visible = button.Filtered;
        }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    public class GridColumnInfoArgs : ObjectInfoArgs
    {
        public GridColumnInfoArgs(GridColumn column) { Column = column; Caption = column?.Caption; }
        public GridColumn Column { get; }
        public string Caption { get; set; }
        public Rectangle CaptionRect { get; set; }
        public DrawElementInfoCollection InnerElements { get; } = new DrawElementInfoCollection();
    }

    public class GridFilterButtonInfoArgs : ObjectInfoArgs
    {
        public bool Filtered { get; set; }
    }

    /// <summary>Lays out a header: its shown inner elements at its right end, the caption in the rest.</summary>
    public class HeaderObjectPainter : ObjectPainter
    {
        public override Rectangle CalcObjectBounds(ObjectInfoArgs e)
        {
            if (e is GridColumnInfoArgs ci)
            {
                int right = ci.Bounds.Right;
                foreach (DrawElementInfo element in ci.InnerElements)
                {
                    if (!element.Visible) continue;
                    right -= element.Size.Width;
                    element.ElementInfo.Bounds = new Rectangle(right, ci.Bounds.Y, element.Size.Width, ci.Bounds.Height);
                }
                ci.CaptionRect = new Rectangle(ci.Bounds.X, ci.Bounds.Y, Math.Max(0, right - ci.Bounds.X), ci.Bounds.Height);
            }
            return e.Bounds;
        }
    }

    public class GridElementsPainter
    {
        public ObjectPainter Column { get; } = new HeaderObjectPainter();
    }

    public class GridPainter
    {
        public GridElementsPainter ElementsPainter { get; } = new GridElementsPainter();
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A column's text for a row (by its index in the data source), which the handler may change.</summary>
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, int listSourceRowIndex, object value, string displayText)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Value = value;
            DisplayText = displayText;
        }

        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    /// <summary>A cell about to be drawn: its column, its value and its look, which the handler may change.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GridColumn column, object cellValue, AppearanceObject appearance)
        {
            Column = column;
            CellValue = cellValue;
            Appearance = appearance;
        }

        public GridColumn Column { get; }
        public object CellValue { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}
