/*
 * Chooses a DataTemplate for each BOM grid cell from the row's BomItemViewModel and the cell's
 * column. It can pick a loading placeholder, a document-references template, or revision state and
 * status templates for deleted or colored rows. The checks run in a fixed order and the first
 * match wins, so a cell whose extra data is still loading gets the loading template whatever its
 * column.
 */
using System;
using DevExpress.Xpf.Grid;
using Melnotro.ActiveBOM.Server.ViewModels;
using Melnotro.ActiveBOM.Server.Columns.Core.ColumnsSourceBehavior;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.ActiveBOM.Server.Common
{
    public class BomGridCellTemplateSelector : DataTemplateSelector
    {
        public DataTemplate RevisionStateTemplate { get; set; }
        public DataTemplate RevisionStateWhenDeletedTemplate { get; set; }
        public DataTemplate RevisionStatusWhenDeletedTemplate { get; set; }
        public DataTemplate DataIsLoadingTemplate { get; set; }
        public DataTemplate DocumentReferencesTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // item may be either BomGridRowViewModel or GridCellData.
            // https://www.devexpress.com/Support/Center/Question/Details/T967614/column-binding-via-cell-templateselector-dataview-grid
            if (item is GridCellData gridCell)
            {
                // BomGridRowViewModel should always be type of BomItemViewModel in this implementation.
                if (gridCell.RowData.Row is BomItemViewModel bomItem)
                {
                    // Only an OwnGridColumn carries an Origin, so the loading and reference checks
                    // are skipped for every other column type.
                    if (gridCell.Column is OwnGridColumn source)
                    {
                        if (bomItem.BomItem.Bom.IsLoadingExtraData(source.Origin.FiledName, gridCell.Value))
                        {
                            return DataIsLoadingTemplate;
                        }
                        
                        // This lookup is keyed by the column's FieldName, while the loading check
                        // above uses the origin's FiledName.
                        if (bomItem.CheckAndRefreshParameterWithReferencesByAlias(gridCell.Column.FieldName))
                        {
                            return DocumentReferencesTemplate;
                        }
                        
                    }
                    // Column names are matched ordinally and case-sensitively. A row that is not
                    // deleted and has no LifeCycleStateColor falls through every check and gets
                    // null.
                    if (string.Equals(gridCell.Column.FieldName, "Revision State", StringComparison.InvariantCulture))
                    {
                        if (bomItem.IsDeleted)
                        {
                            return RevisionStateWhenDeletedTemplate;
                        }
                        if (bomItem.LifeCycleStateColor != null)
                        {
                            return RevisionStateTemplate;
                        }
                    }
                    if (string.Equals(gridCell.Column.FieldName, "Revision Status", StringComparison.InvariantCulture) && bomItem.IsDeleted)
                    {
                        return RevisionStatusWhenDeletedTemplate;
                    }
                }
            }
            // Null selects no template here, so the cell keeps its default presentation.
            return null;
        }
    }
}
