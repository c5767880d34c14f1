using System.Collections.Generic;
using System.Linq.Expressions;
using ConstraintsManager.Contracts.Views;
using FastWpfGrid;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    /// <summary>
    /// Models a combo-box cell whose choices are every value of the enum TProperty. The constructor
    /// compiles the getter and setter and builds a fixed label map once, using the converter or
    /// ToString for each label. GetValue hides the value when the read-only condition holds,
    /// SetValue writes an enum value back, and GetValues hands out the label map with boxed keys.
    /// TextData formats the current value the same way as the labels.
    /// </summary>
    public class GridEnumComboBoxCellSourceViewModel<TSource, TProperty> : GridCellSourceViewModel
    {
        private readonly IGridCellValueConverter converter;
        private readonly Func<TSource, bool> isReadonlyCondition;
        private readonly Func<TSource, TProperty> getterFunc;
        private readonly Action<TSource, TProperty> setterAction;
        private readonly Dictionary<TProperty, string> availableItems = new();

        public GridEnumComboBoxCellSourceViewModel(Expression expression, TSource sourceObject, IGridCellValueConverter converter = null,
            Expression isReadonlyCondition = null, bool isHighlighted = false) : base(sourceObject)
        {
            this.converter = converter;
            if (isReadonlyCondition != null)
            {
                var isReadonlyConditionExpression = (Expression<Func<TSource, bool>>)isReadonlyCondition;
                this.isReadonlyCondition = isReadonlyConditionExpression.Compile();
            }

            var fieldExpression = (Expression<Func<TSource, TProperty>>)expression;
            getterFunc = fieldExpression.Compile();
            setterAction = CreateSetter(fieldExpression);

            // Enum.GetValues throws unless TProperty is an enum type, so this cell only works with
            // enum properties.
            foreach (var value in Enum.GetValues(typeof(TProperty)))
            {
                // A converter result of null falls back to ToString, so a converter can label some
                // values and leave the rest as enum names.
                availableItems.Add((TProperty)value, converter?.Convert(value, null) ?? value.ToString());
            }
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
            // The value must be a boxed TProperty; selecting from the GetValues keys meets this,
            // since they are the enum values themselves.
            setterAction?.Invoke(SourceObject, (TProperty)value);
        }

        public override IReadOnlyDictionary<object, string> GetValues()
        {
            // Builds a fresh copy on each call, so callers cannot change the stored labels.
            return availableItems.ToDictionary(x=> (object)x.Key, x=> x.Value);
        }

        public override string TextData
        {
            get
            {
                var value = GetValueInternal();
                // Uses the same label rule as the constructor, so the displayed text matches the
                // label the combo box offers for that value.
                return converter?.Convert(value, null) ?? value.ToString();
            }
        }

        public TSource SourceObject => (TSource)base.SourceObject;

        public override FastGridCellEditorType EditorType => FastGridCellEditorType.ComboBox;
    }
}
