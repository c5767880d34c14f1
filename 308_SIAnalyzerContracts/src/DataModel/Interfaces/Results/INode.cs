using System.Collections.Generic;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// A node of the solved net: the section terminals it joins.
/// </summary>
public interface INode
{
    IReadOnlyList<IConnection> NodeConnections { get; }
}
