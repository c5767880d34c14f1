using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Contracts.DataModels;

/// <summary>
/// The differential pairs the differential pairs tool made, with the class they go in and the name
/// patterns used.
/// </summary>
public interface IDifferentialPairsToolResult
{
    string Prefix { get; }
    string PositiveSuffix { get; }
    string NegativeSuffix { get; }
    IScopeData DiffPairClass { get; }
    IReadOnlyDictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>> DiffPairs { get; }
}
