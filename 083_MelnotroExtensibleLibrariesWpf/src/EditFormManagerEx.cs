/*
 * Adds per-column editor templates to the grid's inline edit form and reports when that form
 * closes. After the base builds the form data, each cell is matched to a grid column by field
 * name, and a template selector sets that column's edit-form template.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.EditForm;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>
    /// Specialized edit form manager based on <see cref="DevExpress.Xpf.Grid.EditForm.EditFormManager"/>
    /// Provides views with the ability for customizing the editors in the inline editing form.
    /// </summary>
    public class EditFormManagerEx : EditFormManager, IEditFormManager
    {
        public EditFormManagerEx(ITableView view) : base(view)
        {
        }

        public event EventHandler<InlineFormClosedEventArgs> InlineFormClosed;

        internal DataTemplateSelector EditorTemplateSelector { get; set; }

        protected override EditFormRowData CreateEditFormData(DevExpress.Mvvm.CellEditorData[] settings)
        {
            var result = base.CreateEditFormData(settings);
            foreach (var editFormCellData in result.EditFormCellData.OfType<EditFormCellData>())
            {
                var column = GetColumn(editFormCellData);
                if (column == null)
                    continue;
                // The column's own cell template selector wins and EditorTemplateSelector is the
                // fallback; a column with neither keeps its current edit-form template.
                var selector = column.CellTemplateSelector ?? EditorTemplateSelector;

                if (selector != null)
                {
                    var template = selector.SelectTemplate(editFormCellData, View);
                    column.EditFormTemplate = template;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when the view's data control is not a GridControl; otherwise the first
        /// column whose FieldName equals the cell's.
        /// </summary>
        ColumnBase GetColumn(EditFormCellData editFormCellData)
        {
            if(View.DataControl is GridControl gridControl)
            return gridControl.Columns.FirstOrDefault(gridColumn => gridColumn.FieldName == editFormCellData.FieldName);
            return null;
        }

        /// <inheritdoc/>
        public new void OnEditFormClosed(bool success)
        {
            // InlineFormClosed is raised before the base close logic runs.
            InlineFormClosed?.Invoke(this, new InlineFormClosedEventArgs(success));
            base.OnEditFormClosed(success);
        }
    }
}
