using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Melnotro.ConstraintsManager.Helpers
{
    /// <summary>
    /// Compiled setters of properties named at run time, used to copy a changed value of a template
    /// rule onto the rules that follow it.
    /// </summary>
    public static class ExpressionExtensions
    {
        /// <summary>
        /// An Action&lt;TObject, TProperty&gt; that sets the named property, or null when the type has
        /// no writable property of that name and type.
        /// </summary>
        public static Action<TObject, TProperty> GetPropSetter<TObject, TProperty>(string propertyName)
        {
            var property = typeof(TObject).GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !property.CanWrite || !property.PropertyType.IsAssignableFrom(typeof(TProperty)))
                return null;

            var target = Expression.Parameter(typeof(TObject), "target");
            var value = Expression.Parameter(typeof(TProperty), "value");
            var assign = Expression.Assign(Expression.Property(target, property), Expression.Convert(value, property.PropertyType));
            return Expression.Lambda<Action<TObject, TProperty>>(assign, target, value).Compile();
        }

        /// <summary>
        /// A delegate taking (target, value) that sets the named property of the target's type, or
        /// null when there is no writable property of that name that takes the value.
        /// </summary>
        public static Delegate GetPropSetter(string propertyName, object target, object value)
        {
            var type = target.GetType();
            var property = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !property.CanWrite)
                return null;
            if (value != null && !property.PropertyType.IsInstanceOfType(value))
                return null;

            var targetParameter = Expression.Parameter(type, "target");
            var valueParameter = Expression.Parameter(property.PropertyType, "value");
            var assign = Expression.Assign(Expression.Property(targetParameter, property), valueParameter);
            return Expression.Lambda(assign, targetParameter, valueParameter).Compile();
        }
    }
}
