/*
 * Holds processed results and combines them across a chain of nets joined by transition pads.
 * TdrData is a JSON-serialised trace of reflected-to-incident voltage ratio over time.
 * TransmissionLineElementSearcher resolves a transmission line element to its processed sections
 * and aggregates their impedance or delay ranges. XSignalProcessedResult's constructor builds one
 * section dictionary from every net's pin-pair data, shifting each net's sections by the
 * accumulated delay of the nets before it. It then answers per-item, per-element and per-point
 * queries from that dictionary and from the per-net results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.DataModel.SimulationResultsProcessing.Interfaces;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing
{
    internal class TdrData: ITdrData
    {
        /// <summary>
        /// Newtonsoft.Json creates instances through this constructor on deserialisation, since the
        /// properties have no setters.
        /// </summary>
        [JsonConstructor]
        public TdrData(string netId, string diffPairNetId, List<(double reflectedToIncidentVoltageRatio, double timeSec)> data, double zedRef, double startTimeSec, double endTimeSec, double delaySec)
        {
            NetId = netId;
            DiffPairNetId = diffPairNetId;
            Data = data;
            ZRef = zedRef;
            StartTimeSec = startTimeSec;
            EndTimeSec = endTimeSec;
            DelaySec = delaySec;
        }


        public IReadOnlyList<(double reflectedToIncidentVoltageRatio, double timeSec)> Data { get; }
        public string NetId { get; }
        public string DiffPairNetId { get; }
                
        [JsonIgnore]
        public string DisplayName => DiffPairNetId == null ? NetId : $"{NetId}/{DiffPairNetId}";


        //not serizlized, calculated in runtime
        [JsonIgnore]
        public bool IsOutdated { get; set; }

        public double ZRef { get; }
        public double StartTimeSec { get; }
        public double EndTimeSec { get; }
        public double DelaySec { get; }


    }

    /// <summary>
    /// Stateless helper working on any dictionary of processed sections keyed by section key.
    /// </summary>
    internal class TransmissionLineElementSearcher
    {
        /// <summary>
        /// A via element yields each of its sub-sections, and a line element yields its single
        /// section. Keys absent from the dictionary are skipped, so an element without computed
        /// sections yields nothing. The two type checks are independent, so an element matching
        /// both yields from both.
        /// </summary>
        public IEnumerable<ProcessedResultSection> GetProcessedResultSections(Dictionary<IResultSectionKey, ProcessedResultSection> processedResultSections,
            ITransmissionLineElement lineItem)
        {
            if (lineItem is ProcessedTransmissionLineViaElement via)
            {
                foreach (var subSectionKey in via.SubSectionKeys)
                {
                    if (processedResultSections.TryGetValue(subSectionKey, out var section))
                    {
                        yield return section;
                    }
                }
            }

            if (lineItem is ProcessedTransmissionLineElement line)
            {
                if (processedResultSections.TryGetValue(line.ResultSectionKey, out var section))
                {
                    yield return section;
                }
            }
        }

        /// <summary>
        /// The infinity sentinels detect the empty case: if no yielded section has an impedance
        /// result, the minimum stays infinite and null is returned. Otherwise, for example,
        /// sections at 48 and 52 give (48, 52).
        /// </summary>
        public (double Min, double Max)? GetImpedanceForTransmissionLineElement(Dictionary<IResultSectionKey, ProcessedResultSection> processedResultSections, ITransmissionLineElement lineItem)
        {
            var minImpedance = double.PositiveInfinity;
            var maxImpedance = double.NegativeInfinity;

            foreach (var section in GetProcessedResultSections(processedResultSections, lineItem))
            {
                if (section.ImpedanceResult != null)
                {
                    var impedance = section.ImpedanceResult.Impedance;
                    minImpedance = Math.Min(impedance, minImpedance);
                    maxImpedance = Math.Max(impedance, maxImpedance);
                }
            }

            return double.IsInfinity(minImpedance) ? null : ((double Min, double Max)?)(minImpedance, maxImpedance);
        }

        /// <summary>
        /// The range runs from the earliest start delay to the latest end delay. For example,
        /// sections covering 1-2 ns and 2-3.5 ns give (1 ns, 3.5 ns); with no sections the result
        /// is null.
        /// </summary>
        public (double Min, double Max)? GetDelayForTransmissionLineElement(Dictionary<IResultSectionKey, ProcessedResultSection> processedResultSections,
            ITransmissionLineElement lineItem)
        {
            var minDelay = double.PositiveInfinity;
            var maxDelay = double.NegativeInfinity;

            foreach (var section in GetProcessedResultSections(processedResultSections, lineItem))
            {
               IDelayResultInternal delay = section.DelayResult;
               minDelay = Math.Min(minDelay, delay.StartDelaySec);
               maxDelay = Math.Max(maxDelay, delay.EndDelaySec);
            }

            return double.IsInfinity(minDelay) ? null : ((double Min, double Max)?)(minDelay, maxDelay);
        }
    }

    internal class XSignalProcessedResult : IProcessedResult, IProcessedResultInternal
    {
        private readonly IReadOnlyList<ProcessedResult> netProcessedResults;
        private readonly List<INetItemDataModel> itemsOrdered;
        /// <summary>
        /// transitionDelays[k] is the end delay at net k's second transition pad, or 0 when that
        /// delay is unavailable; prefix sums give each later net's delay offset.
        /// </summary>
        private readonly double[] transitionDelays;
        private readonly TransmissionLineElementSearcher transmissionLineElementSearcher = new TransmissionLineElementSearcher();
        /// <summary>
        /// Sections of all nets, keyed by section key and already shifted by their net's offset.
        /// </summary>
        private readonly Dictionary<IResultSectionKey, ProcessedResultSection> processedResultSections;
        private readonly ProcessedResultSpatialSearcher processedResultSpatialSearcher;
        private readonly List<ProcessedTransmissionLineElement> transmissionLineWithCalculatedResult;

        /// <summary>
        /// transitionPads are read in pairs, with pads 2k and 2k+1 bounding net k in
        /// netProcessedResults; a trailing unpaired pad is ignored.
        /// </summary>
        public XSignalProcessedResult(IReadOnlyList<ProcessedResult> netProcessedResults,
            IReadOnlyList<INetItemDataModel> itemsOrdered, 
            IReadOnlyList<INetPadItemDataModel> transitionPads)
        {
            this.netProcessedResults = netProcessedResults;
            this.itemsOrdered = itemsOrdered.ToList();
            transitionDelays = new double[netProcessedResults.Count];
            
            processedResultSections = new Dictionary<IResultSectionKey, ProcessedResultSection>();
            transmissionLineWithCalculatedResult = new List<ProcessedTransmissionLineElement>();

            for (int i = 1; i < transitionPads.Count; i += 2)
            {
                var pad2 = transitionPads[i];
                var pad1 = transitionPads[i - 1];

                // Pair index: pads 0 and 1 give 0, pads 2 and 3 give 1.
                var processedResultInd = (i - 1)/2;
                var processedResult = netProcessedResults[processedResultInd];
                var delay = processedResult.GetDelayForNetItem(pad2);
                // Without a delay at the pair's second pad, the net keeps a transition delay of 0
                // and contributes no sections or line elements.
                if (delay != null)
                {
                    transitionDelays[processedResultInd] = delay.Value.EndDelay;

                    var pinPairData = processedResult.GetProcessedDataForPinPair(pad1, pad2);

                    // The offset is the sum of earlier nets' transition delays, which are already
                    // filled because pairs are processed in order. For example, delays of 1 ns and
                    // 2 ns shift net 2 by 3 ns.
                    var crossDelay = processedResultInd > 0 ? 
                        transitionDelays.Take(processedResultInd).Sum() :
                        0;

                    foreach (var section in pinPairData.ProcessedResultSections)
                    {
                        var shiftedSection = section.GetCopyWithAdditionalDelay(crossDelay);
                        // Dictionary.Add throws ArgumentException if two nets produce the same
                        // section key.
                        processedResultSections.Add(shiftedSection.ResultSectionKey, shiftedSection);
                    }

                    transmissionLineWithCalculatedResult.AddRange(pinPairData.ProcessedTransmissionLineElements);

                }

            }

            processedResultSpatialSearcher = new ProcessedResultSpatialSearcher(processedResultSections.Values);

            // Keeps the impedance result with the greatest Length, holding the earlier one on
            // equal lengths. The property stays null when no section has an impedance result.
            var impedanceResult2 = processedResultSections.Values.Select(r=> r.ImpedanceResult);

            foreach (var impedanceResult in impedanceResult2)
            {
                if (impedanceResult != null)
                {
                    ImpedanceOfLongestSectionInternal = ImpedanceOfLongestSectionInternal == null ||
                                                impedanceResult.Length > ImpedanceOfLongestSectionInternal.Length
                        ? impedanceResult
                        : ImpedanceOfLongestSectionInternal;
                }  
            }

            // Total delay across the chain is the sum of every net's transition delay.
            MaxDelaySec = transitionDelays.Sum();
            MaxCrosstalk = 0;
        }
        public IImpedanceResult ImpedanceOfLongestSection => ImpedanceOfLongestSectionInternal;
        internal IImpedanceResultInternal ImpedanceOfLongestSectionInternal { get; } 
        public double MaxDelaySec { get; }
        public double MaxCrosstalk { get; }
        public IEnumerable<ILossesResult> InsertionLossesResults => netProcessedResults.Select(r => r.InsertionLossesResult);

        public IEnumerable<ILossesResult> ReturnLossesResults => netProcessedResults.Select(r => r.ReturnLossesResult);

        /// <summary>
        /// The combined result is outdated as soon as any per-net result is.
        /// </summary>
        public bool IsOutdated => netProcessedResults.Any(r => r.IsOutdated);

        public IReadOnlyList<INetItemDataModel> NetItemsTransmissionLineWithCalculatedResult => itemsOrdered;
        public IReadOnlyList<ITransmissionLineElement> TransmissionLineWithCalculatedResult => transmissionLineWithCalculatedResult;
        /// <summary>
        /// Returns the range from the first net result that knows the item; impedance gets no delay
        /// offset.
        /// </summary>
        public (double Min, double Max)? GetImpedanceForNetItem(INetItemDataModel netItem)
        {
            foreach (var processedResult in netProcessedResults)
            {
                var itemResult = processedResult.GetImpedanceForNetItem(netItem);
                if (itemResult != null)
                {
                    return itemResult;
                }
            }

            return null;
        }

        public (double Min, double Max)? GetImpedanceForTransmissionLineElement(ITransmissionLineElement lineItem)
        {
            return transmissionLineElementSearcher.GetImpedanceForTransmissionLineElement(processedResultSections, lineItem);
        }

        /// <summary>
        /// The first net that knows the item supplies the delay, and results from later nets are
        /// shifted by the earlier transition delays. For example, offsets [1 ns, 2 ns] and an item
        /// in net 2 starting at 0.5 ns with own delay 0.3 ns give 3.5 ns to 3.8 ns.
        /// </summary>
        public NetItemDelayResult? GetDelayForNetItem(INetItemDataModel netItem)
        {
            for (var i = 0; i < netProcessedResults.Count; i++)
            {
                var delayResult = netProcessedResults[i].GetDelayForNetItem(netItem);
                if (delayResult != null)
                {
                    if (i > 0)
                    {
                        var crossDelay = transitionDelays.Take(i).Sum();
                        var start = crossDelay + delayResult.Value.StartDelay;
                        var own = delayResult.Value.OwnDelay;

                        delayResult = new NetItemDelayResult(start, start + own);
                    }

                    return delayResult;
                }
            }

            return null;
        }

        /// <summary>
        /// Element delays come from sections already shifted in the constructor, so no extra offset
        /// is added here.
        /// </summary>
        public (double Min, double Max)? GetDelayForTransmissionLineElement(ITransmissionLineElement lineItem)
        {
            return transmissionLineElementSearcher.GetDelayForTransmissionLineElement(processedResultSections, lineItem);
        }

        public IEnumerable<ProcessedResultSection> GetProcessedResultSection(ITransmissionLineElement lineItem)
        {
            return transmissionLineElementSearcher.GetProcessedResultSections(processedResultSections, lineItem);
        }

        public IEnumerable<ProcessedResultSection> ProcessedResultSections => processedResultSections.Values;
        /// <summary>
        /// Only impedance and delay heat maps are handled, and any other type throws
        /// ArgumentException; filter is passed through to the spatial searcher.
        /// </summary>
        public bool TryGetResultAtPoint(Vector queryPt, Contracts.DataModel.HeatMap.HeatMapType heatmapType, 
            out (double Value, Vector Location, ProcessedResultSection Section) result, 
            Func<ResultSegmentSpatial, bool> filter)
        {
            switch (heatmapType)
            {
                case Contracts.DataModel.HeatMap.HeatMapType.Impedance:
                    return processedResultSpatialSearcher.TryGetImpedanceAtPoint(queryPt, out result, filter);
                case Contracts.DataModel.HeatMap.HeatMapType.Delay:
                    return processedResultSpatialSearcher.TryGetDelaySecAtPoint(queryPt, out result, filter);
            }

            throw new ArgumentException();
        }
    }
}
