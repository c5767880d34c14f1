/*
 * Immutable result holding a class scope, a map from scope to a further map of DiffPairNetType to
 * scope, and three strings: a prefix and two net patterns.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.Models;

public class DifferentialPairsToolResult : IDifferentialPairsToolResult
{
    public DifferentialPairsToolResult(IScopeData diffPairClass,
                                       IReadOnlyDictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>> diffPairs,
                                       string diffPairPrefix,
                                       string positiveNetPattern,
                                       string negativeNetPattern)
    {
        DiffPairClass = diffPairClass;
        DiffPairs = diffPairs;
        Prefix = diffPairPrefix;
        // The positiveNetPattern and negativeNetPattern arguments are exposed as PositiveSuffix
        // and NegativeSuffix, so callers must pass them in that order.
        PositiveSuffix = positiveNetPattern;
        NegativeSuffix = negativeNetPattern;
    }

    public string Prefix { get; }
    public string PositiveSuffix { get; }
    public string NegativeSuffix { get; }
    public IScopeData DiffPairClass { get; }
    public IReadOnlyDictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>> DiffPairs { get; }
}
