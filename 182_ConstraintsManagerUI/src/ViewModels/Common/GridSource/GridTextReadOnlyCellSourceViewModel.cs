/*
 * Models a text cell that only displays. GetValue always returns null and SetValue ignores every
 * value, so no edit reaches the row. TextData runs the compiled getter on the row and formats the
 * result with the converter or ToString.
 */
using System.Linq.Expressions;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.Views;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    public class GridTextReadOnlyCellSourceViewModel<TSource, TProperty> : GridCellSourceViewModel
    {
        private readonly Func<TSource, TProperty> getterFunc;
        private readonly IGridCellValueConverter converter;

        public GridTextReadOnlyCellSourceViewModel(Expression expression, TSource sourceObject,
            IGridCellValueConverter converter = null,
            Func<TSource, bool> isReadonlyCondition = null, bool isHighlighted = false)
            : base(sourceObject)
        {
            IsHighlighted = isHighlighted;
            var fieldExpression = (Expression<Func<TSource, TProperty>>)expression;
            this.converter = converter;
            
            // A null lambda leaves the getter null, and the cell then shows no text.
            this.getterFunc = fieldExpression?.Compile();
        }

        public override object GetValue()
        {
            return null;
        }

        public override void SetValue(object value)
        {

        }

        public override string TextData => GetText();

        private string GetText()
        {
            if (getterFunc == null)
            {
                return null;
            }

            var value = getterFunc.Invoke(SourceObject);
            // A converter result of null falls back to ToString, and a null property value gives
            // null text.
            return converter?.Convert(value, null) ?? value?.ToString();
        }

        public TSource SourceObject => (TSource)base.SourceObject;

        public override FastGridCellEditorType EditorType => FastGridCellEditorType.Text;
    }
}
