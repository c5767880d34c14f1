/*
 * An XNet: its own name, the names of its member nets, and its constraint nodes, all as read-only
 * lists.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.DataModels.XNets;

public interface IConstraintXNetData
{
    string XNetName { get; }
    IReadOnlyList<string> NetsNames { get; }
    IReadOnlyList<IConstraintNodeData> Nodes { get; }
}
