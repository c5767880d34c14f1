using System;
using System.Reflection;

namespace Melnotro.Infrastructure.Extensions
{
    public static class TypeExtensions
    {
        private const BindingFlags InstanceProperty = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Reads the named instance property of an object of the type; null when the type has no
        /// such readable property.
        /// </summary>
        public static Func<object, object> GetPropertyGetter(this Type type, string propertyName)
        {
            var property = type.GetProperty(propertyName, InstanceProperty);
            if (property?.GetMethod == null || property.GetIndexParameters().Length > 0)
                return null;
            return target => property.GetValue(target);
        }

        /// <summary>
        /// Writes the named instance property of an object of the type; null when the type has no
        /// such writable property.
        /// </summary>
        public static Action<object, object> GetPropertySetter(this Type type, string propertyName)
        {
            var property = type.GetProperty(propertyName, InstanceProperty);
            if (property?.SetMethod == null || property.GetIndexParameters().Length > 0)
                return null;
            return (target, value) => property.SetValue(target, value);
        }
    }
}
