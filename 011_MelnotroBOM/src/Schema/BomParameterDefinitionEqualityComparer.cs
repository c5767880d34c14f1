/*
 * Decides whether two parameter definitions denote the same parameter: the names must match
 * ordinally ignoring case and, unless ignoreType is set, the parameter types must match too.
 * Example: "Value" and "VALUE" of the same type are equal; if their types differ, they are equal
 * only when ignoreType is true.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Schema
{
    internal sealed class BomParameterDefinitionEqualityComparer : IEqualityComparer<IBomParameterDefinition>
    {
        private static readonly System.Lazy<IEqualityComparer<IBomParameterDefinition>> defaultComparer =
            new System.Lazy<IEqualityComparer<IBomParameterDefinition>>(() => new BomParameterDefinitionEqualityComparer());

        public static IEqualityComparer<IBomParameterDefinition> Default => defaultComparer.Value;

        private readonly bool ignoreType;

        public BomParameterDefinitionEqualityComparer()
            : this(ignoreType: false)
        {
        }

        public BomParameterDefinitionEqualityComparer(bool ignoreType)
        {
            this.ignoreType = ignoreType;
        }

        bool IEqualityComparer<IBomParameterDefinition>.Equals(IBomParameterDefinition x, IBomParameterDefinition y)
        {
            // The same reference, including both null, is equal without further checks.
            if (x == y)
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            var isNameEqual = (string.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase));

            if (ignoreType)
            {
                return isNameEqual;
            }

            return isNameEqual && (x.Type == y.Type);
        }

        int IEqualityComparer<IBomParameterDefinition>.GetHashCode(IBomParameterDefinition obj)
        {
            if (obj == null)
            {
                return 0;
            }

            if (obj.Name == null)
            {
                return 0;
            }

            // Upper-casing the name makes names that differ only in case hash alike, in line with
            // the case-insensitive equality.
            var nameHashCode = obj.Name.ToUpper().GetHashCode();

            if (ignoreType)
            {
                return nameHashCode;
            }

            // Mixing in the type keeps the hash in step with equality when types are compared.
            return nameHashCode ^ (int)obj.Type;
        }
    }
}
