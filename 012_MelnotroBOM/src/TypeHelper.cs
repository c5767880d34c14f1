using System;
using System.Linq;
using System.Reflection;

namespace Melnotro.BOM
{
    /// <summary>
    /// Reflection lookups that <see cref="ConvertFrom{TInput}"/> builds its converters with.
    /// </summary>
    internal static class TypeHelper
    {
        /// <summary>
        /// The public static method of <paramref name="type"/> with that name whose parameters take
        /// arguments of <paramref name="parameterTypes"/>: the exact overload when there is one, else
        /// the first whose parameters are assignable from them; null when none fits.
        /// </summary>
        public static MethodInfo GetMethodExt(Type type, string name, Type[] parameterTypes)
        {
            return type.GetMethod(name, BindingFlags.Public | BindingFlags.Static, null, parameterTypes, null)
                   ?? type.GetMethods(BindingFlags.Public | BindingFlags.Static)
                       .Where(method => method.Name == name && !method.IsGenericMethodDefinition)
                       .FirstOrDefault(method =>
                       {
                           var parameters = method.GetParameters();
                           return parameters.Length == parameterTypes.Length
                                  && parameters.Select((p, i) => p.ParameterType.IsAssignableFrom(parameterTypes[i])).All(fits => fits);
                       });
        }
    }
}
