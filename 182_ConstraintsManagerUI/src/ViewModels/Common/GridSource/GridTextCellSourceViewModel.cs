/*
 * Models an editable text cell bound to a TProperty property. Reads go through the compiled getter
 * and then the converter, if one is given. Writes turn the typed text back into TProperty with
 * ConvertBack or Convert.ChangeType and log any failure instead of throwing. Compiled setters are
 * kept in a static cache shared by all cells of the same TSource and TProperty pair, so rebuilding
 * cells for the same row and column skips recompiling. GetValue hides the value while the
 * read-only condition holds for the row.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ConstraintsManager.Contracts;
using ConstraintsManager.Contracts.Views;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    public class GridTextCellSourceViewModel<TSource, TProperty> : GridCellSourceViewModel
    {
        private readonly Func<TSource, TProperty> getterFunc;
        private readonly Action<TSource, TProperty> setterAction;
        /// <summary>
        /// Static, so each closed generic type has its own cache that lives as long as the process.
        /// </summary>
        private static readonly Dictionary<string, Action<TSource, TProperty>> setterCache = [];
        private readonly IGridCellValueConverter converter;
        private readonly Func<TSource, bool> isReadonlyCondition;

        public GridTextCellSourceViewModel(Expression expression, TSource sourceObject, 
            IGridCellValueConverter converter = null,
            Expression isReadonlyCondition = null, bool isHighlighted = false) 
            : base(sourceObject)
        {
            IsHighlighted = isHighlighted;
            var fieldExpression = (Expression<Func<TSource, TProperty>>)expression;
            this.converter = converter;
            if(isReadonlyCondition != null)
            {
                var isReadonlyConditionExpression = (Expression<Func<TSource, bool>>)isReadonlyCondition;
                this.isReadonlyCondition = isReadonlyConditionExpression.Compile();
            }

            this.getterFunc = fieldExpression.Compile();
            // The key joins the row's ToString text with the lambda's text, for example "Row1|x =>
            // x.Name"; rows whose ToString texts are equal share an entry.
            var cacheKey = $"{sourceObject}|{fieldExpression}";

            if(setterCache.TryGetValue(cacheKey, out var cacheSetterAction))
            {
                setterAction = cacheSetterAction;
                // Returns early on a hit; by then the getter, converter and read-only condition
                // are already set, so nothing else is skipped.
                return;
            }

            setterAction = CreateSetter(fieldExpression);
            // A null setter is cached too, so a lambda that could not be turned into a setter is
            // not retried for the same key.
            setterCache.Add(cacheKey, setterAction);

        }

        public override object GetValue()
        {
            if (IsReadOnly)
            {
                return null;
            }
            
            return GetValueInternal();
        }

        protected object GetValueInternal()
        {
            if (getterFunc == null)
            {
                return null;
            }

            var value = getterFunc.Invoke(SourceObject);
            // A non-null converter result replaces the raw value, so GetValue and TextData return
            // the converted form.
            return converter?.Convert(value, null) ?? (object)value;
        }

        public override void SetValue(object value)
        {
            if (setterAction == null)
            {
                return;
            }

            try
            {
                // Without a converter a nullable type converts to its underlying type, for example
                // "42" with TProperty int? becomes int 42, which unboxes into int?.
                var typedValue = converter != null
                    ? (TProperty)converter.ConvertBack(value, null)
                    : (TProperty)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(TProperty)) ?? typeof(TProperty));
                setterAction.Invoke(SourceObject, typedValue);
            }
            catch (Exception e)
            {
                // A value that cannot be converted, for example "abc" for an int, throws; the
                // error is logged and the property keeps its old value.
                ConstraintsManager.Contracts.Logger.Error(e);
            }
        }

        public override string TextData => GetValueInternal()?.ToString();
        
        public TSource SourceObject => (TSource)base.SourceObject;
        public override FastGridCellEditorType EditorType => FastGridCellEditorType.Text;

        /// <summary>
        /// Evaluated on each read, so a change in the row's state takes effect at once.
        /// </summary>
        protected bool IsReadOnly => isReadonlyCondition != null && isReadonlyCondition.Invoke(SourceObject);
    }
}
