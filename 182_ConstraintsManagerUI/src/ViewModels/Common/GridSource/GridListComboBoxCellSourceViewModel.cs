/*
 * Models a combo-box cell whose choices come from a list held by the row object itself. The
 * constructor compiles getters for the property, the read-only condition and the choice list, and
 * builds the setter through CreateSetter. GetValues reads the list again on every call, so the
 * choices follow the row's current state. Labels in the choice map use ToString, while TextData
 * uses the converter when one is given.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ConstraintsManager.Contracts.Views;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    public class GridListComboBoxCellSourceViewModel<TSource, TProperty> : GridCellSourceViewModel
    {
        private readonly IGridCellValueConverter converter;
        private readonly Func<TSource, bool> isReadonlyCondition;
        private readonly Func<TSource, TProperty> getterFunc;
        private readonly Action<TSource, TProperty> setterAction;
        private readonly Func<TSource, List<TProperty>> getSourceListFunc;
        private List<TProperty> availableItems;


        public GridListComboBoxCellSourceViewModel(Expression expression,Expression sourceListExpression,
            
            object sourceObject,
            IGridCellValueConverter converter,
            Expression isReadonlyCondition,
            bool isHighlighted = false) : base(sourceObject)
        {
            this.converter = converter;
            // The read-only condition is compiled directly, so a null argument throws here;
            // callers must always pass one.
            this.isReadonlyCondition = ((Expression<Func<TSource, bool>>)isReadonlyCondition).Compile();

            var fieldExpression = (Expression<Func<TSource, TProperty>>)expression;
            getterFunc = fieldExpression.Compile();
            setterAction = CreateSetter(fieldExpression);
            // The choice-list lambda is required as well; passing null makes Compile throw.
            getSourceListFunc = ((Expression<Func<TSource, List<TProperty>>>)sourceListExpression).Compile();
        }

        public override object GetValue()
        {
            if (isReadonlyCondition is not null && isReadonlyCondition.Invoke(SourceObject))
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
            // Casts the chosen item back to TProperty; a null setter drops the write.
            setterAction?.Invoke(SourceObject, (TProperty)value);
        }

        public override IReadOnlyDictionary<object, string> GetValues()
        {
            if(getSourceListFunc == null)
            {
                return null;
            }

            // Stores the latest list in availableItems on every call.
            availableItems = getSourceListFunc.Invoke(SourceObject);
            // Items become keys, so a null list, a null item or two equal items make this throw;
            // with items "A" and "B" the map is {"A":"A","B":"B"}.
            return availableItems.ToDictionary(x=> (object)x, x => x.ToString());
        }

        public override string TextData
        {
            get
            {
                var value = GetValueInternal();
                // Unlike the enum cell, a null value yields null text rather than throwing.
                return converter?.Convert(value, null) ?? value?.ToString();
            }
        }

        public TSource SourceObject => (TSource)base.SourceObject;

        public override FastGridCellEditorType EditorType => FastGridCellEditorType.ComboBox;
    }
}
