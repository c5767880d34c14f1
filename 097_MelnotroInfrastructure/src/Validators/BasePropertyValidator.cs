/*
 * Base for validators bound to one property accessor. ValidationService files each validator under
 * its accessor, and subclasses decide in CanSetValue whether a value may be set.
 */
using System.Linq.Expressions;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.Infrastructure.Validators
{
    public abstract class BasePropertyValidator<TObject, TProperty> : BaseValidator
    {
        public BasePropertyValidator(PropertyAccessor<TObject, TProperty> accessor)
        {
            Accessor = accessor;
        }

        public PropertyAccessor<TObject, TProperty> Accessor { get; }

        public abstract bool CanSetValue(TObject obj, TProperty value, bool throwException);

        protected virtual string PropertyName => Accessor.PropertyName;

        protected TProperty GetValue(TObject obj)
        {
            return Accessor.GetValue(obj);
        }
    }
}
