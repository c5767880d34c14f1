using System;

namespace Melnotro.BOM
{
    /// <summary>
    /// This class implements mapping between a converted value of type <typeparamref name="TParamType"/> and a string from source parameter.
    /// </summary>
    /// <typeparam name="TParamType">Mapping target parameter or property type.</typeparam>
    public sealed class ParameterMapping<TParamType>: IParameterMapping
    {
        /// <summary>
        /// Stored in the target type. Conversion to and from the caller's type happens on every
        /// access.
        /// </summary>
        private readonly Func<TParamType> getValue;
        private readonly Action<TParamType> setValue;

        private ParameterMapping(Func<TParamType> getValue, Action<TParamType> setValue)
        {
            this.getValue = getValue;
            this.setValue = setValue;
        }

        /// <summary>
        /// Creates an instance of specified implementation of <see cref="IParameterMapping"/>.
        /// </summary>
        /// <param name="getValue">A delegate to get target parameter or value.</param>
        /// <param name="setValue">A delegate to set target parameter or value.</param>
        public static IParameterMapping Create(Func<TParamType> getValue, Action<TParamType> setValue)
        {
            return new ParameterMapping<TParamType>(getValue, setValue);
        }

        /// <summary>
        /// Creates an instance of specified implementation of <see cref="IParameterMapping"/>.
        /// </summary>
        /// <param name="getValue">A delegate to get target parameter or value.</param>
        public static IParameterMapping Create(Func<TParamType> getValue)
        {
            // No setter makes the mapping read-only: SetValue then throws BomException.
            return Create(getValue, null);
        }

        /// <summary>
        /// Sets target parameter value (converts each time).
        /// </summary>
        public void SetValue<T>(T value)
        {
            if (setValue == null)
            {
                throw new BomException("Cannot set read-only parameter value.");
            }
            // Conversion happens before the setter runs. If it throws, the target is left
            // unchanged.
            setValue(ConvertFrom<T>.ToType<TParamType>(value));
        }

        /// <summary>
        /// Gets target parameter value (converts each time).
        /// </summary>
        public T GetValue<T>()
        {
            // The getter is called each time, with no caching.
            return ConvertFrom<TParamType>.ToType<T>(getValue());
        }
    }
}
