/*
 * Reports whether a type has an enum-typed property of a given name, unwrapping Nullable on both
 * the type and the property so nullable enums count.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Melnotro.Services.Bom.Client.Utils
{
    internal static class ReflectionUtils
    {
        internal static bool IsEnumTypeOfProperty(Type t, string propertyName)
        {
            if (t == null || string.IsNullOrWhiteSpace(propertyName))
            {
                return false;
            }

            t = GetUnderlyingType(t);
            // The name match ignores case; no match gives null, so the result is false.
            var propertyInfo = t.GetProperties().SingleOrDefault(p => p.Name.Equals(propertyName, StringComparison.OrdinalIgnoreCase));
            var propType = propertyInfo?.PropertyType != null ? GetUnderlyingType(propertyInfo.PropertyType) : null;
            return propType != null && propType.IsEnum;
        }

        private static Type GetUnderlyingType(this Type t)
        {
            return Nullable.GetUnderlyingType(t) ?? t;
        }
    }
}
