/*
 * Reads and writes a property through a member-access lambda such as x => x.Name. It compiles a
 * getter on the first read and an assignment setter on the first write, then reuses both.
 * Accessors compare equal by property name. The lambda body must be a member expression, or the
 * cast in the constructor throws.
 */
using System;
using System.Linq.Expressions;

namespace Melnotro.Infrastructure.ObjectPropertyAccession
{
    public class PropertyAccessor<TObject, TProperty> : BasePropertyAccessor
    {
        public PropertyAccessor(Expression<Func<TObject, TProperty>> expression, string propertyName)
        {
            this.expression = expression;
            PropertyName = propertyName;
            PropertyType = ExpressionBody.Type;
        }

        private readonly Expression<Func<TObject, TProperty>> expression;

        public string PropertyName { get; }

        public Type PropertyType { get; }

        private MemberExpression ExpressionBody => (MemberExpression) expression.Body;

        private Func<TObject, TProperty> getter;

        private Func<TObject, TProperty> Getter => getter ?? (getter = expression.Compile());

        private Action<TObject, TProperty> setter;

        private Action<TObject, TProperty> Setter
        {
            get
            {
                if (setter == null)
                {
                    ParameterExpression valueParameter = Expression.Parameter(typeof (TProperty), "value");
                    // Builds (obj, value) => obj.Member = value, reusing the projection's own
                    // parameter so the member expression binds to it. A read-only member makes
                    // Assign throw.
                    Expression<Action<TObject, TProperty>> assignment = Expression.Lambda<Action<TObject, TProperty>>(
                        Expression.Assign(ExpressionBody, valueParameter), expression.Parameters[0], valueParameter);
                    setter = assignment.Compile();
                }

                return setter;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == this)
                return true;

            var other = obj as PropertyAccessor<TObject, TProperty>;
            if (other is null)
                return false;

            // Equal when the type arguments match and PropertyName is the same; the expressions
            // themselves are not compared.
            return string.Equals(other.PropertyName, PropertyName);
        }

        public virtual bool PropertyEquals(TObject obj, TProperty value)
        {
            // Uses object.Equals(a, b): two nulls are equal, otherwise the current value's Equals
            // decides, with value types boxed.
            return Equals(GetValue(obj), value);
        }

        public TProperty GetValue(TObject obj)
        {
            return Getter(obj);
        }

        public void SetValue(TObject obj, TProperty value)
        {
            Setter(obj, value);
        }
    }
}
