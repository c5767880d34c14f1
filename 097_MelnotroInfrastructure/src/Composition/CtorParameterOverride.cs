using System;

namespace Melnotro.Infrastructure.Composition
{
    /// <summary>
    /// A value for the constructor parameter of this name (and, when given, of this type) that the
    /// container uses instead of resolving the parameter.
    /// </summary>
    public class CtorParameterOverride
    {
        public CtorParameterOverride(string parameterName, object value)
            : this(parameterName, null, value)
        {
        }

        public CtorParameterOverride(string parameterName, Type parameterType, object value)
        {
            ParameterName = parameterName ?? throw new ArgumentNullException(nameof(parameterName));
            ParameterType = parameterType;
            Value = value;
        }

        public string ParameterName { get; }

        public Type ParameterType { get; }

        public object Value { get; }

        public bool Matches(System.Reflection.ParameterInfo parameter) =>
            parameter.Name == ParameterName && (ParameterType == null || parameter.ParameterType == ParameterType);
    }
}
