/*
 * Models a checkbox cell bound to a bool property of TSource. The constructor compiles the
 * property lambda into a getter and builds a setter through CreateSetter. When the compiled
 * read-only condition holds for the row, GetValue reports null, but TextData still reads the
 * underlying value. Writes go straight to the property, or are dropped when no setter could be
 * built.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ConstraintsManager.Contracts.Views;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    public class GridCheckBoxCellSourceViewModel<TSource> : GridCellSourceViewModel
    {
        private readonly Func<TSource, bool> isReadonlyCondition;
        private readonly Func<TSource, bool> getterFunc;
        private readonly Action<TSource, bool> setterAction;

        public GridCheckBoxCellSourceViewModel(Expression expression, TSource sourceObject, IGridCellValueConverter converter = null,Expression isReadonlyCondition = null, bool isHighlighted = false) : base(sourceObject)
        {
            if (isReadonlyCondition != null)
            {
                // The condition must be an Expression<Func<TSource, bool>>; any other lambda type
                // makes this cast throw.
                var isReadonlyConditionExpression = (Expression<Func<TSource, bool>>)isReadonlyCondition;
                this.isReadonlyCondition = isReadonlyConditionExpression.Compile();
            }

            // The property lambda must return plain bool; a bool? lambda fails this cast and needs
            // the nullable checkbox cell.
            var fieldExpression = (Expression<Func<TSource, bool>>)expression;
            getterFunc = fieldExpression.Compile();
            setterAction = CreateSetter(fieldExpression);
        }
        public override object GetValue()
        {
            if (this.isReadonlyCondition is not null && isReadonlyCondition.Invoke(SourceObject))
            {
                return null;
            }

            return GetValueInternal();
        }

        private object GetValueInternal()
        {
            if (getterFunc == null)
            {
                return null;
            }

            return getterFunc.Invoke(SourceObject);
        }

        public override void SetValue(object value)
        {
            // The value must be a boxed bool, because unboxing null or any other type throws; a
            // null setter silently skips the write.
            setterAction?.Invoke(SourceObject, (bool)value);
        }

        public override IReadOnlyDictionary<object, string> GetValues()
        {
            // A checkbox has no list of choices, so an empty map is returned.
            return new Dictionary<object, string>();
        }

        /// <summary>
        /// Reads the property directly without the read-only check, giving "True" or "False".
        /// </summary>
        public override string TextData => GetValueInternal()?.ToString();

        public TSource SourceObject => (TSource)base.SourceObject;

        public override FastGridCellEditorType EditorType => FastGridCellEditorType.CheckBox;

       
    }
}
