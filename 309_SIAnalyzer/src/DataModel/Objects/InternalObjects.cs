using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;

namespace SIAnalyzer.DataModel.Objects;

/// <summary>
/// A probe as the analyzer keeps it: moved onto a new result, and described in the board's unit.
/// </summary>
internal interface IProbeInternal : IProbe
{
    ProbeType ProbeType { get; }

    bool UpdateByProcessedResult(IProcessedResultInternal processedResult, IDictionary<string, PCB.V7_Layer> layerMap);

    string GetDescription(RT_PCB.TUnit unit);
}

/// <summary>
/// A class or net of the tree whose screenshots the analyzer adds and removes.
/// </summary>
internal interface ITreeElementInternal : ITreeElement
{
    void AddImage(IPcbScreenshotImage image);

    void RemoveImage(IPcbScreenshotImage image);
}
