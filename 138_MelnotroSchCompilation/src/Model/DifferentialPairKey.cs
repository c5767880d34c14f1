/*
 * Dictionary key for a differential pair, made of its base name and its positive and negative
 * suffix strings. All three are compared with ordinal case-insensitive rules, so names that differ
 * only in letter case share one entry. GetHashCode hashes the same three strings with the same
 * comparer, which keeps it consistent with Equals as Dictionary requires.
 */
using System;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Data.Project;

namespace Melnotro.Sch.Compilation.Model
{
    public class DifferentialPairKey : IEquatable<DifferentialPairKey>
    {
        public string DiffPairName { get; }

        public Data.Project.Project.DifferentialPairSuffix DiffPairSuffix { get; }
        
        public DifferentialPairKey(string diffPairName, Data.Project.Project.DifferentialPairSuffix diffPairSuffix)
        {
            DiffPairName = diffPairName;
            DiffPairSuffix = diffPairSuffix;
        }

        public bool Equals(DifferentialPairKey other)
        {
            if (other == null)
                return false;
            
            if (ReferenceEquals(this, other))
                return true;

            // Compares the suffix strings rather than the suffix objects, so two separate suffix
            // instances with matching text count as equal.
            return string.Equals(DiffPairName, other.DiffPairName, StringComparison.OrdinalIgnoreCase)
                && string.Equals(DiffPairSuffix.Positive, other.DiffPairSuffix.Positive, StringComparison.OrdinalIgnoreCase)
                && string.Equals(DiffPairSuffix.Negative, other.DiffPairSuffix.Negative, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            // An object of any other type becomes null here and compares unequal.
            return Equals(obj as DifferentialPairKey);
        }

        public override int GetHashCode()
        {
            // Multiplying by 397 before each XOR makes the order of the parts matter, so swapping
            // the positive and negative suffixes usually gives a different hash.
            return ((StringComparer.OrdinalIgnoreCase.GetHashCode(DiffPairName)*397 
                ^ StringComparer.OrdinalIgnoreCase.GetHashCode(DiffPairSuffix.Positive)) * 397) 
                ^ StringComparer.OrdinalIgnoreCase.GetHashCode(DiffPairSuffix.Negative);
        }
    }
}
