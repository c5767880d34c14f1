/*
 * Models a checkbox cell bound to a bool? property, so the unset state can be read and written as
 * null. The constructor compiles the getter, the optional read-only condition and a setter built
 * through CreateSetter. GetValue hides the value while the condition holds, whereas TextData
 * always reads the property. Writes are dropped when no setter could be built.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ConstraintsManager.Contracts.Views;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    internal class NullableGridCheckBoxCellSourceViewModel<TSource> : GridCellSourceViewModel
    {
        private readonly Func<TSource, bool> isReadonlyCondition;
        private readonly Func<TSource, bool?> getterFunc;
        private readonly Action<TSource, bool?> setterAction;

        public NullableGridCheckBoxCellSourceViewModel(Expression expression, TSource sourceObject, IGridCellValueConverter converter = null,Expression isReadonlyCondition = null, bool isHighlighted = false) : base(sourceObject)
        {
            if (isReadonlyCondition != null)
            {
                // The condition must be an Expression<Func<TSource, bool>>; any other lambda type
                // makes this cast throw.
                var isReadonlyConditionExpression = (Expression<Func<TSource, bool>>)isReadonlyCondition;
                this.isReadonlyCondition = isReadonlyConditionExpression.Compile();
            }

            // The lambda must return exactly bool?; a plain bool lambda fails this cast and needs
            // the non-nullable checkbox cell.
            var fieldExpression = (Expression<Func<TSource, bool?>>)expression;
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

            // Boxing a null bool? yields null, so an unset property comes back as null rather than
            // as a boxed empty value.
            return getterFunc.Invoke(SourceObject);
        }

        public override void SetValue(object value)
        {
            // Casts to bool? before the setter, so a null value is written as null.
            setterAction?.Invoke(SourceObject, (bool?)value);
        }

        public override IReadOnlyDictionary<object, string> GetValues()
        {
            // A checkbox has no list of choices, so an empty map is returned.
            return new Dictionary<object, string>();
        }

        /// <summary>
        /// Gives "True", "False", or null when the property is unset.
        /// </summary>
        public override string TextData => GetValueInternal()?.ToString();

        public TSource SourceObject => (TSource)base.SourceObject;

        public override FastGridCellEditorType EditorType => FastGridCellEditorType.CheckBox;

       
    }
}
