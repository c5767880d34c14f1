using System.Collections.Generic;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results;

/// <summary>
/// The cross-section surface of a line section: vertices and the faces indexing them.
/// </summary>
public interface ISurface
{
    IEnumerable<int> Faces { get; }

    IEnumerable<IVertex> Vertices { get; }
}
