using System.Windows;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;

/// <summary>
/// A value of the solver's result for one of its sections (named by the section's key).
/// </summary>
internal interface IProcessedSimulationResultElement
{
    IResultSectionKey ResultSectionKey { get; }
}

/// <summary>
/// The impedance of a section of the solver's result, with the section's length.
/// </summary>
internal interface IImpedanceResultInternal : IImpedanceResult, IProcessedSimulationResultElement
{
    double Length { get; }
}

/// <summary>
/// The delay (s) of a section of the solver's result: from the net's start to the section's start and
/// end, its own, and whether the signal runs against the section's direction.
/// </summary>
internal interface IDelayResultInternal : IProcessedSimulationResultElement
{
    double StartDelaySec { get; }

    double EndDelaySec { get; }

    double OwnDelaySec { get; }

    bool SignalDirectionIsReversed { get; set; }
}

/// <summary>
/// A processed result as the analyzer's own code reads it: a transmission-line element's impedance and
/// delay ranges, its sections, and the result nearest a point of the heat map.
/// </summary>
internal interface IProcessedResultInternal : IProcessedResult
{
    IEnumerable<ProcessedResultSection> ProcessedResultSections { get; }

    (double Min, double Max)? GetDelayForTransmissionLineElement(ITransmissionLineElement lineItem);

    IEnumerable<ProcessedResultSection> GetProcessedResultSection(ITransmissionLineElement lineItem);

    bool TryGetResultAtPoint(Vector queryPt, HeatMapType heatmapType,
        out (double Value, Vector Location, ProcessedResultSection Section) result,
        Func<ResultSegmentSpatial, bool> filter);
}
