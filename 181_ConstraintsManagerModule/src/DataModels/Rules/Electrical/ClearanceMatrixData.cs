using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.DataModels.Rules.Electrical;

/// <summary>
/// The board's clearance matrix read as one clearance rule: the scopes its rows and columns use.
/// </summary>
public class ClearanceMatrixData : ClearanceData, IClearanceMatrixData
{
    public List<IScopeData> UsedScopes { get; } = new();
}
