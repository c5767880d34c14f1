/*
 * Abstract validation rule bound to one property name. Apply returns false on failure, and the
 * caller then reports Error unchanged.
 */
using System;

namespace Melnotro.License.FrameViews.Infrastructure.Validation
{
    public abstract class Rule<T>
    {
        protected Rule(String propertyName, Object error)
        {
            this.PropertyName = propertyName;
            this.Error = error;
        }

        public String PropertyName { get; }

        public Object Error { get; }

        public abstract Boolean Apply(T obj);
    }
}
