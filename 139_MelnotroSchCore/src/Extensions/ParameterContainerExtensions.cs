/*
 * Returns the first parameter in container order whose name matches ignoring case under ordinal
 * rules, or null. For example, with parameters Value and VALUE, asking for value returns Value.
 */
using System;
using Melnotro.Sch.Core.Design;
using JetBrains.Annotations;

namespace Melnotro.Sch.Core.Extensions
{
    public static class ParameterContainerExtensions
    {
        [CanBeNull]
        public static Parameter GetParameter(this IParameterContainer container, string parameterName)
        {
            foreach (var parameter in container.Parameters)
            {
                if (parameter.Name.Equals(parameterName, StringComparison.OrdinalIgnoreCase))
                    return parameter;
            }           
            return null;
        }
    }
}
