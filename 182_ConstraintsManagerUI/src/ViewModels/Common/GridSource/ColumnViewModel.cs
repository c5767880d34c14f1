/*
 * Describes one grid column header and the rules for building its cells. The abstract base keeps
 * an ordered list of display blocks that starts with the column itself, so the header's own text
 * is the first block unless another block is inserted in front of it. The generic sealed subclass
 * captures the lambda that reads the row property, an optional lambda for the row's list of
 * choices, the header text, editor kind, width, converter and an optional read-only condition, and
 * hands them back through the abstract members. It derives FieldName from the member that the
 * property lambda reads.
 */
using System.Linq.Expressions;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    public abstract class ColumnViewModel : BaseGridCellViewModel, IGridColumn
    {
        public bool IsVisible { get; set; } = true;

        /// <summary>
        /// Registers the column as its own first block; the field initializer for _blocks has
        /// already run by this point, so the list exists.
        /// </summary>
        protected ColumnViewModel()
        {
            _blocks.Add(this);
        }

        public object Tag { get; set; }

        public abstract Type SourceType { get; }
        public abstract Type PropertyType { get; }
        public abstract IGridCellValueConverter Converter { get; }
        public Expression IsReadonlyCondition { get; protected set; }
        public abstract Expression Expression { get; }
        public abstract Expression SourceListExpression { get; }
        /// <summary>
        /// Starts at 1 because the constructor adds the column itself, and grows by one for each
        /// InsertBlock call.
        /// </summary>
        public override int BlockCount => _blocks.Count;
        public abstract GridCellEditorType GirdCellEditorType { get; }
        public abstract string FieldName { get; }
        public bool IsContentHighlighted { get; set; } = false;
        /// <summary>
        /// The column is sized to its content.
        /// </summary>
        public bool IsBestFit { get; set; } = true;
        /// <summary>
        /// A cell's text is written to the row item while it is typed, not only when the edit ends.
        /// </summary>
        public bool IsUpdateSourceOnEveryChange { get; set; } = true;
        /// <summary>
        /// Falls back in order: the header text, then the string form of GetAddress(), then the
        /// literal "Scope" when both are null.
        /// </summary>
        public virtual string ConfigurationName => TextData ?? GetAddress()?.ToString() ?? "Scope";
        public override IFastGridCellBlock GetBlock(int blockIndex) => _blocks[blockIndex];

        /// <summary>
        /// Inserting at index 0 puts the new block before the column's own text block; the index
        /// follows List.Insert rules, so it must lie between 0 and BlockCount.
        /// </summary>
        public void InsertBlock(int index, IFastGridCellBlock block) => _blocks.Insert(index, block);

        private readonly List<IFastGridCellBlock> _blocks = new();
    }

    public sealed class ColumnViewModel<TSource, TProperty> : ColumnViewModel
    {
        private readonly GridCellEditorType _editorType;
        private readonly IGridCellValueConverter _converter;
        private readonly string _displayName;
        private readonly string _fieldName;
        private readonly Expression<Func<TSource, TProperty>> _expression;
        private readonly Expression<Func<TSource, List<TProperty>>> _sourceListExpression;


        public ColumnViewModel(
            Expression<Func<TSource, TProperty>> expression,
            Expression<Func<TSource, List<TProperty>>> sourceListExpression,
            string displayName,
            GridCellEditorType editorType,
            int? defaultWidth = 80,
            IGridCellValueConverter converter = null,
            Expression isReadonlyCondition = null)
        {
            _displayName = displayName;
            _expression = expression;
            _sourceListExpression = sourceListExpression;
            _converter = converter;
            _editorType = editorType;
            // When the helper finds no member access in the lambda, _fieldName stays null and
            // FieldName returns null.
            if (ExpressionHelper.TryFindMemberExpression(expression, out var memberExpression))
            {
                _fieldName = memberExpression.Member.Name;
            }

            DefaultWidth = defaultWidth;
            IsReadonlyCondition = isReadonlyCondition;
        }

        public override int? DefaultWidth { get; set; }

        /// <summary>
        /// The header cell's value is its display name, the same text that TextData returns.
        /// </summary>
        public override object GetValue() => _displayName;

        public override string TextData => _displayName;
        public override Type SourceType => typeof(TSource);
        public override Type PropertyType => typeof(TProperty);
        public override IGridCellValueConverter Converter => _converter;
        public override Expression Expression => _expression;
        public override Expression SourceListExpression => _sourceListExpression;
        public override GridCellEditorType GirdCellEditorType => _editorType;
        public override string FieldName => _fieldName;
    }
}
