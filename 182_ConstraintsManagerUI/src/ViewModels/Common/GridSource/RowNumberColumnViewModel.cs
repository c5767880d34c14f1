/*
 * Describes the fixed read-only column that holds row numbers: 20 wide, centred, with no property
 * lambda, choice list or converter.
 */
using System;
using System.Linq.Expressions;
using ConstraintsManager.Contracts.Views;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    public class RowNumberColumnViewModel : ColumnViewModel
    {
        /// <summary>
        /// Returned as FieldName, so code that builds or matches columns can recognise the
        /// row-number column by this name.
        /// </summary>
        public const string RowNumberColumnName =  "RowNumber";

        public override Type SourceType => typeof(object);

        public override Type PropertyType => typeof(int);

        public override IGridCellValueConverter Converter => null;
        

        public override Expression Expression => null;

        public override Expression SourceListExpression => null;

        public override int? DefaultWidth => 20;

        public override string FieldName => RowNumberColumnName;

        public override FastGridBlockPosition Position => FastGridBlockPosition.Center;

        /// <summary>
        /// Marks the column as read-only, which matches the row-number cell ignoring every write.
        /// </summary>
        public override GridCellEditorType GirdCellEditorType => GridCellEditorType.ReadOnly;
    }
}
