using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.XNets;

namespace ConstraintsManager.Module.DataModels.XNets;

/// <summary>
/// An xNet: the nets joined through discrete components, and its nodes.
/// </summary>
public class ConstraintXNetData : IConstraintXNetData
{
    public ConstraintXNetData(string xNetName, IReadOnlyList<string> netsNames, IReadOnlyList<IConstraintNodeData> nodes)
    {
        XNetName = xNetName;
        NetsNames = netsNames;
        Nodes = nodes;
    }

    public string XNetName { get; }
    public IReadOnlyList<string> NetsNames { get; }
    public IReadOnlyList<IConstraintNodeData> Nodes { get; }
}
