/*
 * Describes a diff-pair rule for xNets: a packed scope, a diff-pair prefix, positive and negative
 * net suffixes, and a mutable string list of xNets.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintxNetDiffPairData
    {
        string DiffPairPrefix { get; }
        string NegativeNetSuffix { get; }
        string PositiveNetSuffix { get; }
        string PackedScope { get; }
        List<string> XNets { get; }
    }
}
