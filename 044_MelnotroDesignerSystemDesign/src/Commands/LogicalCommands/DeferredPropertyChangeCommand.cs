/*
 * Base for commands that set one property to a value computed when the command first runs.
 * Subclasses give the property as an expression and compute the new value in GetNewValue. The
 * accessor for that expression is resolved on first use through an imported provider. The first
 * Execute records the current value and the generated value together, and later Executes reuse
 * that pair. Rollback writes back the recorded old value.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using System;
using System.ComponentModel.Composition;
using System.Linq.Expressions;

namespace Melnotro.Designer.SystemDesign.Commands.LogicalCommands
{
    public abstract class DeferredPropertyChangeCommand<TObject, TProperty> : PropertyChangeCommandBase<TObject, TProperty>
    {
        /// <summary>
        /// Filled in by composition after construction, which is why the accessor is resolved
        /// lazily instead of in the constructor.
        /// </summary>
        [Import]
        private IPropertyAccessorProvider propertyAccessorProvider;
        private PropertyAccessor<TObject, TProperty> propertyAccessor;
        private PropertyChangeValueInfo<TProperty> changeInfo;

        protected abstract Expression<Func<TObject, TProperty>> Projection { get; }
        protected abstract TProperty GetNewValue();

        public DeferredPropertyChangeCommand(TObject obj) : base(obj) { }

        /// <summary>
        /// Built from Projection once and cached, so the expression is only turned into an accessor
        /// on first access.
        /// </summary>
        private PropertyAccessor<TObject, TProperty> PropertyAccessor
        {
            get
            {
                if (propertyAccessor == null)
                {
                    propertyAccessor = propertyAccessorProvider.GetAccessor(Projection);
                }
                return propertyAccessor;
            }
        }

        public override string PropertyName => PropertyAccessor.PropertyName;
        protected override PropertyChangeValueInfo<TProperty> ChangeInfo => changeInfo;

        /// <summary>
        /// The old and new values are captured only on the first call, so a redo writes the same
        /// generated value instead of generating a new one.
        /// </summary>
        public override void Execute()
        {
            if (changeInfo == null)
            {
                changeInfo = new PropertyChangeValueInfo<TProperty>(PropertyAccessor.GetValue(Object), GetNewValue());
            }
            PropertyAccessor.SetValue(Object, NewValue);
        }

        public override void Rollback()
        {
            PropertyAccessor.SetValue(Object, OldValue);
        }
    }
}
