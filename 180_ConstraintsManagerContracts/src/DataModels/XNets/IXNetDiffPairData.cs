/*
 * Differential pair built from XNets: its own scope, a name prefix, positive and negative net
 * suffixes, and the XNet scopes it covers.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.DataModels.XNets;

public interface IXNetDiffPairData
{
    IScopeData Scope { get; }
    string DiffPairPrefix { get; }
    string PositiveNetSuffix { get; }
    string NegativeNetSuffix { get; }
    IReadOnlyList<IScopeData> XNets { get; }
}
