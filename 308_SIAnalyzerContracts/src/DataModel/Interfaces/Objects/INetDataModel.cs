using System.Collections.Generic;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// A net of the board with its items and transmission line.
/// </summary>
public interface INetDataModel : INetCommonDataModel
{
    string Id { get; }

    string Name { get; }

    bool IsDifferentialPair { get; }

    bool IsNegativeLineInDiffPair { get; }

    IReadOnlyList<INetItemDataModel> Items { get; }

    IReadOnlyList<ITransmissionLineElement> TransmissionLine { get; }

    bool ContainsLoops { get; }

    bool IsTransmissionLineInitialized { get; }

    IReadOnlyList<IXSignalDataModel> XSignals { get; }
}
