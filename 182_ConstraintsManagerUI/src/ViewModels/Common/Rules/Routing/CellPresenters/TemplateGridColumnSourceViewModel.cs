/*
 * Describes a boolean grid column over rows of type TSource, whose cells show one check-box icon
 * block bound to the given boolean source. The constructor stores the selector expression, width
 * and optional read-only condition, takes the field name from the selector, and then builds the
 * block list that BlockCount and GetBlock read. The column reports a read-only editor type.
 */
namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing.CellPresenters
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using ConstraintsManager.Contracts.Views;
    using ConstraintsManager.UI.Helpers;
    using ConstraintsManager.UI.ViewModels.Common.GridSource;

    using FastWpfGrid;

    internal class TemplateGridColumnSourceViewModel<TSource> : ColumnViewModel
    {
        private readonly Expression<Func<TSource, bool>> expression;
        private readonly string fieldName;
        private readonly IBooleanSource sourceColumn;
        private readonly int defaultWidth;

        private readonly List<IFastGridCellBlock> blocks = new List<IFastGridCellBlock>();

        public TemplateGridColumnSourceViewModel(
            IBooleanSource sourceColumn,
            Expression<Func<TSource, bool>> expression,
            int defaultWidth,
            Expression isReadOnlyExpression = null)
        {
            this.expression = expression;
            this.sourceColumn = sourceColumn;
            this.defaultWidth = defaultWidth;

            // For a selector such as x => x.IsActive, the helper yields the member and the field
            // name becomes "IsActive". If no member expression is found, fieldName stays null.
            if (ExpressionHelper.TryFindMemberExpression(expression, out var memberExpression))
            {
                this.fieldName = memberExpression.Member.Name;
            }

            this.IsReadonlyCondition = isReadOnlyExpression;

            this.Initialize();
        }

        private void Initialize()
        {
            this.blocks.Add(new CheckBoxIconBlockViewModel(this.sourceColumn));
        }

        public override bool IsMouseCapturing => true;

        public override Type SourceType => typeof(TSource);

        public override Type PropertyType => typeof(bool);

        public override IGridCellValueConverter Converter => null;

        public override Expression Expression => this.expression;

        public override Expression SourceListExpression => null;

        public override string FieldName => this.fieldName;

        public override int BlockCount => this.blocks.Count;

        public override int? DefaultWidth => this.defaultWidth;

        /// <summary>
        /// There is no bounds check here. With a single block only index 0 is valid, and any other
        /// index makes the list throw ArgumentOutOfRangeException.
        /// </summary>
        public override IFastGridCellBlock GetBlock(int blockIndex)
        {
            return this.blocks[blockIndex];
        }

        public override GridCellEditorType GirdCellEditorType => GridCellEditorType.ReadOnly;
    }
}
