using System;
using System.ComponentModel;
using System.Reflection;

namespace Melnotro.Infrastructure.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Sets the named instance property of the object; a value of another type (a XAML text) is
        /// converted by the property type's converter.
        /// </summary>
        public static void SetPropertyValue(this object target, string propertyName, object value)
        {
            var property = target.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?? throw new ArgumentException($"{target.GetType().Name} has no property {propertyName}.", nameof(propertyName));
            if (value != null && !property.PropertyType.IsInstanceOfType(value))
                value = TypeDescriptor.GetConverter(property.PropertyType).ConvertFrom(value);
            property.SetValue(target, value);
        }
    }
}
