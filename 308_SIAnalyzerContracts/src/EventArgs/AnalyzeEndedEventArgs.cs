using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.Contracts.EventArgs;

/// <summary>
/// The end of an analysis: the nets simulated and those left without a result.
/// </summary>
public class AnalyzeEndedEventArgs : System.EventArgs
{
    public AnalyzeEndedEventArgs(IReadOnlyList<INetDataModel> calculatedNets, IReadOnlyList<INetDataModel> clearResultNets)
    {
        CalculatedNets = calculatedNets;
        ClearResultNets = clearResultNets;
    }

    public IReadOnlyList<INetDataModel> CalculatedNets { get; }

    public IReadOnlyList<INetDataModel> ClearResultNets { get; }
}
