using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels.PrimitiveDefaults.GenericProperties
{
    /// <summary>
    /// One row of the primitive defaults page: a value of the document defaults that the selector
    /// names, read and written through it. BeginEdit keeps the value, CancelEdit puts it back, and
    /// IsModified tells whether it differs from the kept one.
    /// </summary>
    public abstract class PropertyViewModel<T> : ViewModelBase, IEditableObject
    {
        private readonly DocumentDefault model;
        private readonly Func<DocumentDefault, T> getter;
        private readonly Func<DocumentDefault, object> owner;
        private readonly PropertyInfo property;
        private T original;

        protected PropertyViewModel(string caption, string group, DocumentDefault model, Expression<Func<DocumentDefault, T>> selector)
        {
            Caption = caption;
            Group = group;
            this.model = model;
            getter = selector.Compile();
            // The selector ends in a property (m => m.Module.Designator.Pattern): its owner is
            // evaluated on each write, so a replaced owner object is written to.
            if (selector.Body is MemberExpression { Member: PropertyInfo info } member && info.CanWrite)
            {
                property = info;
                owner = Expression.Lambda<Func<DocumentDefault, object>>(
                    Expression.Convert(member.Expression, typeof(object)), selector.Parameters).Compile();
            }
            original = Copy(getter(model));
        }

        public string Caption { get; }

        public T Value
        {
            get => getter(model);
            set
            {
                if (property == null)
                    throw new InvalidOperationException($"{Caption} cannot be written.");
                property.SetValue(owner(model), value);
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsModified));
            }
        }

        public override bool IsModified => !Equals(original, Value);

        public void BeginEdit()
        {
            original = Copy(Value);
        }

        public void EndEdit()
        {
            original = Copy(Value);
            OnPropertyChanged(nameof(IsModified));
        }

        public void CancelEdit()
        {
            if (IsModified)
                Value = Copy(original);
        }

        private static T Copy(T value)
        {
            return value is ICloneable cloneable ? (T)cloneable.Clone() : value;
        }
    }
}
