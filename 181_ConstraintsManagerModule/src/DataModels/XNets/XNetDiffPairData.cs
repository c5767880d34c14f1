using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.XNets;

namespace ConstraintsManager.Module.DataModels.XNets;

/// <summary>
/// A differential pair made of two xNets, with the prefix and the suffixes its nets are named by.
/// </summary>
public class XNetDiffPairData : IXNetDiffPairData
{
    public IScopeData Scope { get; set; }
    public string DiffPairPrefix { get; set; }
    public string PositiveNetSuffix { get; set; }
    public string NegativeNetSuffix { get; set; }
    public List<IScopeData> XNets { get; set; } = new();
    IReadOnlyList<IScopeData> IXNetDiffPairData.XNets => XNets;
}
