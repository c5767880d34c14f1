using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// What a net and an xSignal share: its items, its transmission line, its pair and its result.
/// </summary>
public interface INetCommonDataModel : ITreeElementCore
{
    bool IsDifferentialPair { get; }

    INetCommonDataModel DiffPairNet { get; }

    IReadOnlyList<INetItemDataModel> Items { get; }

    IReadOnlyList<INetItemDataModel> ItemsTransmissionLine { get; }

    IReadOnlyList<ITransmissionLineElement> TransmissionLine { get; }

    IProcessedResult ProcessedResult { get; }

    NetElementType ElementType { get; }
}
