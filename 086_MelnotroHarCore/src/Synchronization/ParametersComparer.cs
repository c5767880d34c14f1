/*
 * Treats two harness parameters as equal when their names and their values both match exactly,
 * using ordinal comparison that is case-sensitive.
 */
using System;
using System.Collections.Generic;
using Melnotro.Har.Base.Design.Interfaces;

namespace Melnotro.Har.Core.Synchronization
{
    internal class ParametersComparer : IEqualityComparer<IHarnessParameter>
    {
        public bool Equals(IHarnessParameter parameterA, IHarnessParameter parameterB)
        {
            // Returns false if either argument is null, including when both are null.
            return parameterA != null && parameterB != null && string.Equals(parameterA.Name, parameterB.Name, StringComparison.Ordinal) &&
                   string.Equals(parameterA.Value, parameterB.Value, StringComparison.Ordinal);
        }

        public int GetHashCode(IHarnessParameter obj)
        {
            // Both hashes are ordinal, matching Equals, so equal parameters always hash the same.
            return StringComparer.Ordinal.GetHashCode(obj.Name) ^ StringComparer.Ordinal.GetHashCode(obj.Value);
        }
    }
}
