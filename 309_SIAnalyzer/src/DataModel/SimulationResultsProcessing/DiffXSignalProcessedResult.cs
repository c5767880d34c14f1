/*
 * Combines the results of the two legs of a differential pair into one result. The constructor
 * builds a separate single-signal result for each leg from the same net results, each with its own
 * ordered items and transition pads, then picks the summary values from them. Lists are
 * concatenated with the positive leg first. Per-item lookups ask the positive leg and fall back to
 * the negative one only when it returns null, so an item known to both legs reports the positive
 * leg's values. Point queries search both legs together through the shared search helper.
 */
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing;

class DiffXSignalProcessedResult : IDiffPairProcessedResult, IProcessedResultInternal
{
    private readonly XSignalProcessedResult positiveXSignalProcessedResult;
    private readonly XSignalProcessedResult negativeXSignalProcessedResult;
    private readonly List<INetItemDataModel> itemsOrdered;
    private readonly List<ProcessedResultSection> processedResultSections;

    private readonly List<ProcessedTransmissionLineElement> transmissionLineWithCalculatedResult;

    public DiffXSignalProcessedResult(IReadOnlyList<ProcessedResult> netProcessedResults, IReadOnlyList<INetItemDataModel> itemsOrdered1,
        IReadOnlyList<INetPadItemDataModel> transitionPads1, IReadOnlyList<INetItemDataModel> itemsOrdered2,
        IReadOnlyList<INetPadItemDataModel> transitionPads2)
    {
        //for determination of longestSection try both positive and negative signals, then choose the longer one
        positiveXSignalProcessedResult = new XSignalProcessedResult(netProcessedResults, itemsOrdered1, transitionPads1);
        negativeXSignalProcessedResult = new XSignalProcessedResult(netProcessedResults, itemsOrdered2, transitionPads2);

        // The comparison is strictly greater-than, so when both longest sections have equal length
        // the negative leg's impedance is chosen.
        ImpedanceOfLongestSection = positiveXSignalProcessedResult.ImpedanceOfLongestSectionInternal.Length >
                                    negativeXSignalProcessedResult.ImpedanceOfLongestSectionInternal.Length
            ? positiveXSignalProcessedResult.ImpedanceOfLongestSection
            : negativeXSignalProcessedResult.ImpedanceOfLongestSection;

        ImpedanceOfLongestSectionPositive = positiveXSignalProcessedResult.ImpedanceOfLongestSection;
        ImpedanceOfLongestSectionNegative = negativeXSignalProcessedResult.ImpedanceOfLongestSection;

        // The pair's delay is the larger leg delay; for example, 1.2e-9 and 1.5e-9 give 1.5e-9.
        // The per-leg values are kept as well.
        MaxDelaySec = Math.Max(positiveXSignalProcessedResult.MaxDelaySec, negativeXSignalProcessedResult.MaxDelaySec);

        MaxDelaySecPositive = positiveXSignalProcessedResult.MaxDelaySec;
        MaxDelaySecNegative = negativeXSignalProcessedResult.MaxDelaySec;

        // Crosstalk is not derived from the legs; all three crosstalk values are fixed at zero.
        MaxCrosstalk = 0;

        MaxCrosstalkPositive = 0;
        MaxCrosstalkNegative = 0;

        // These lists are copied once in the constructor, so later changes to the legs' lists are
        // not reflected. The loss sequences below, by contrast, are re-concatenated on every read.
        itemsOrdered = new List<INetItemDataModel>(positiveXSignalProcessedResult.NetItemsTransmissionLineWithCalculatedResult
            .Concat(negativeXSignalProcessedResult.NetItemsTransmissionLineWithCalculatedResult));

        processedResultSections = new List<ProcessedResultSection>(positiveXSignalProcessedResult.ProcessedResultSections
            .Concat(negativeXSignalProcessedResult.ProcessedResultSections));

        // Cast throws an InvalidCastException if any leg element is not a
        // ProcessedTransmissionLineElement, and since the list is filled here, that happens during
        // construction.
        transmissionLineWithCalculatedResult = new List<ProcessedTransmissionLineElement>(
            positiveXSignalProcessedResult.TransmissionLineWithCalculatedResult
                .Concat(negativeXSignalProcessedResult.TransmissionLineWithCalculatedResult)
                .Cast<ProcessedTransmissionLineElement>());
    }

    public IImpedanceResult ImpedanceOfLongestSection { get; }
    public double MaxDelaySec { get; }
    public double MaxCrosstalk { get; }

    public IEnumerable<ILossesResult> InsertionLossesResults =>
        positiveXSignalProcessedResult.InsertionLossesResults.Concat(negativeXSignalProcessedResult.InsertionLossesResults);

    public IEnumerable<ILossesResult> ReturnLossesResults =>
        positiveXSignalProcessedResult.ReturnLossesResults.Concat(negativeXSignalProcessedResult.ReturnLossesResults);

    /// <summary>
    /// The pair counts as outdated as soon as either leg is.
    /// </summary>
    public bool IsOutdated => positiveXSignalProcessedResult.IsOutdated || negativeXSignalProcessedResult.IsOutdated;
    public IReadOnlyList<INetItemDataModel> NetItemsTransmissionLineWithCalculatedResult => itemsOrdered;
    public IReadOnlyList<ITransmissionLineElement> TransmissionLineWithCalculatedResult => transmissionLineWithCalculatedResult;
    public (double Min, double Max)? GetImpedanceForNetItem(INetItemDataModel netItem)
    {
        return positiveXSignalProcessedResult.GetImpedanceForNetItem(netItem)
               ?? negativeXSignalProcessedResult.GetImpedanceForNetItem(netItem);
    }

    public (double Min, double Max)? GetImpedanceForTransmissionLineElement(ITransmissionLineElement lineItem)
    {
        return positiveXSignalProcessedResult.GetImpedanceForTransmissionLineElement(lineItem)
               ?? negativeXSignalProcessedResult.GetImpedanceForTransmissionLineElement(lineItem);
    }

    public NetItemDelayResult? GetDelayForNetItem(INetItemDataModel netItem)
    {
        return positiveXSignalProcessedResult.GetDelayForNetItem(netItem)
               ?? negativeXSignalProcessedResult.GetDelayForNetItem(netItem);
    }

    public (double Min, double Max)? GetDelayForTransmissionLineElement(ITransmissionLineElement lineItem)
    {
        return positiveXSignalProcessedResult.GetDelayForTransmissionLineElement(lineItem)
               ?? negativeXSignalProcessedResult.GetDelayForTransmissionLineElement(lineItem);
    }

    /// <summary>
    /// Unlike the single-value lookups, this returns sections from both legs, positive first.
    /// </summary>
    public IEnumerable<ProcessedResultSection> GetProcessedResultSection(ITransmissionLineElement lineItem)
    {
        return positiveXSignalProcessedResult.GetProcessedResultSection(lineItem)
            .Concat(negativeXSignalProcessedResult.GetProcessedResultSection(lineItem));
    }

    public IImpedanceResult ImpedanceOfLongestSectionPositive { get; }
    public double MaxDelaySecPositive { get; }
    public double MaxCrosstalkPositive { get; }
    public IImpedanceResult ImpedanceOfLongestSectionNegative { get; }
    public double MaxDelaySecNegative { get; }
    public double MaxCrosstalkNegative { get; }
    public IEnumerable<ProcessedResultSection> ProcessedResultSections => processedResultSections;
    /// <summary>
    /// Both legs are searched together, and the helper's second out value is discarded.
    /// </summary>
    public bool TryGetResultAtPoint(Vector queryPt, HeatMapType heatmapType, out (double Value, Vector Location, ProcessedResultSection Section) result, Func<ResultSegmentSpatial, bool> filter)
    {
        return ResultAtPointCombinedSearchHelper.TryGetResultAtPoint(EnumerateProcessedResults(), queryPt, heatmapType, out result, out _, filter);
    }

    /// <summary>
    /// Yields the legs in the same order as the concatenated lists, positive then negative.
    /// </summary>
    private IEnumerable<IProcessedResultInternal> EnumerateProcessedResults()
    {
        yield return positiveXSignalProcessedResult;
        yield return negativeXSignalProcessedResult;
    }
}
