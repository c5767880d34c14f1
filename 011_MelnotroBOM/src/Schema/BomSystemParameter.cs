using System;

namespace Melnotro.BOM.Schema
{
    /// <summary>
    /// A system parameter holds a value and has a constant definition that does not need to be determined.
    /// </summary>
    /// <typeparam name="TParamType">The value type for the system parameter.</typeparam>
    internal sealed class BomSystemParameter<TParamType> : BomParameter<TParamType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BomParameter{T}" /> class using the specified name, value and type.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        public BomSystemParameter(string name, TParamType value)
            : base(name, value, BomParameterSource.System, null, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BomParameter{T}" /> class using the specified name, valueFactory and type.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="valueFactory">The value factory of this parameter.</param>
        public BomSystemParameter(string name, Func<TParamType> valueFactory)
            : base(name, valueFactory, BomParameterSource.System, null, true)
        {
        }
    }
}
