/*
 * Treats two parameters as equal when their definitions match, meaning the same name ignoring case
 * and the same type, and the BomParameterValueComparer for TParamType also finds their values
 * equal. One shared instance exists per TParamType.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.Schema
{
    internal sealed class BomParameterEqualityComparer<TParamType> : IEqualityComparer<IBomParameter>
    {
        private static readonly System.Lazy<IEqualityComparer<IBomParameter>> defaultComparer =
            new System.Lazy<IEqualityComparer<IBomParameter>>(() => new BomParameterEqualityComparer<TParamType>());

        public static IEqualityComparer<IBomParameter> Default => defaultComparer.Value;

        private static readonly IEqualityComparer<IBomParameterDefinition> definitionEqualityComparer = BomParameterDefinitionEqualityComparer.Default;
        private static readonly BomParameterValueComparer<TParamType> valueEqualityComparer = BomParameterValueComparer<TParamType>.Default;

        bool IEqualityComparer<IBomParameter>.Equals(IBomParameter x, IBomParameter y)
        {
            if (x == y)
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // Definitions are checked first, so values are compared only for same-named parameters
            // of the same type.
            if (!definitionEqualityComparer.Equals(x, y))
            {
                return false;
            }

            return valueEqualityComparer.Equals(x, y);
        }

        int IEqualityComparer<IBomParameter>.GetHashCode(IBomParameter obj)
        {
            if (obj == null)
            {
                return 0;
            }

            // XOR of the definition hash and the value comparer's hash for the same parameter.
            return definitionEqualityComparer.GetHashCode(obj) ^ valueEqualityComparer.GetHashCode(obj);
        }
    }
}
