// Stand-in for the DevExpress grid's edit form (DevExpress.Xpf.Grid.EditForm): the form data a
// table view's edit form is built from (one cell per visible column, with its value), its manager
// and owner, and the editor control of one cell.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm;

namespace DevExpress.Xpf.Grid {
    /// <summary>A view an edit form can be shown for.</summary>
    public interface ITableView {
        DataControlBase DataControl { get; }
    }

    /// <summary>The editor control of one cell of an edit form.</summary>
    public class EditFormEditor : ContentControl {
        public static readonly DependencyProperty EditFormCellDataProperty = DependencyProperty.Register("EditFormCellData", typeof(EditForm.EditFormCellData), typeof(EditFormEditor),
            new FrameworkPropertyMetadata(null, (d, e) => ((EditFormEditor)d).OnEditFormCellDataChanged(e.NewValue)));
        public EditForm.EditFormCellData EditFormCellData { get { return (EditForm.EditFormCellData)GetValue(EditFormCellDataProperty); } set { SetValue(EditFormCellDataProperty, value); } }
        /// <summary>Shows the cell's editor template over the cell's data.</summary>
        protected virtual void OnEditFormCellDataChanged(object data) {
            var cell = data as EditForm.EditFormCellData;
            ContentTemplate = cell?.EditorTemplate;
            Content = cell;
        }
    }
}

namespace DevExpress.Mvvm {
    /// <summary>What the edit form knows of a cell: its field and value.</summary>
    public class CellEditorData {
        public string FieldName { get; set; }
        public object Value { get; set; }
        public bool ReadOnly { get; set; }
    }
}

namespace DevExpress.Xpf.Grid.EditForm {
    /// <summary>One cell of an edit form.</summary>
    public class EditFormCellData : CellEditorData {
        public DataTemplate EditorTemplate { get; set; }
    }

    /// <summary>The cells of the row an edit form edits.</summary>
    public class EditFormRowData {
        public EditFormRowData(IEnumerable<EditFormCellData> cells) {
            EditFormCellData = cells.ToList();
        }
        public IList<EditFormCellData> EditFormCellData { get; }
    }

    public interface IEditFormManager {
        void OnEditFormClosed(bool success);
    }

    /// <summary>Builds an edit form's data from the focused row of its view and closes the form.</summary>
    public class EditFormManager : IEditFormManager {
        public EditFormManager(ITableView view) {
            View = (DataViewBase)view;
        }
        protected DataViewBase View { get; }
        /// <summary>The form data of the focused row: one cell a visible column, with the row's value.</summary>
        public EditFormRowData CreateEditFormData() {
            var control = View.DataControl;
            var settings = View.VisibleColumns.Select(c => new CellEditorData {
                FieldName = c.FieldName,
                Value = control?.GetCellValue(View.FocusedRowHandle, c),
                ReadOnly = c.ReadOnly,
            }).ToArray();
            return CreateEditFormData(settings);
        }
        protected virtual EditFormRowData CreateEditFormData(CellEditorData[] settings) {
            return new EditFormRowData(settings.Select(s => new EditFormCellData { FieldName = s.FieldName, Value = s.Value, ReadOnly = s.ReadOnly }));
        }
        /// <summary>The form is done with (its changes taken or dropped): the view hides it.</summary>
        public void OnEditFormClosed(bool success) {
            (View as TableView)?.HideEditForm();
        }
    }

    public interface IEditFormOwner {
    }

    /// <summary>The view that shows an edit form.</summary>
    public class EditFormOwner : IEditFormOwner {
        public EditFormOwner(ITableView view) {
            View = view;
        }
        protected ITableView View { get; }
    }
}
