using System.Collections.Generic;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// An xSignal: a pin pair's path through series parts, across the nets it crosses (its owners, in
/// order).
/// </summary>
public interface IXSignalDataModel : INetCommonDataModel
{
    IReadOnlyList<INetDataModel> Owners { get; }
}
