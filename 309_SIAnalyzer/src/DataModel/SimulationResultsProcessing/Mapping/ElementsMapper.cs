/*
 * Projects the net line items of a PCB transmission line fragment onto the polyline sections of a
 * simulation result. For each section it touches, it records which stretch of the section matches
 * which stretch of the line item. The constructor puts the segments of the inner sections of the
 * ordered section sequence into an R-tree, in board millimetres. It then finds the closest segment
 * to each line item endpoint and walks every section between the two hits. For each one it calls
 * CreateMapping with fractional vertex indices on the section side and 0..1 positions on the line
 * item side. The result is read from Mapping after construction, and ResultSectionOrientedKey
 * carries the direction in which each section is traversed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using RBush;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.Contracts.Helpers;
using SIAnalyzer.DataModel.Spatial;
using SIAnalyzer.Engine.Keysight.SectionKeys;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing.Mapping
{
    internal class LinearElementsMapper
    {
        /// <summary>
        /// Keyed by the unoriented section key, so both directions of one section share a list. A
        /// section crossed by several line items collects one entry per item, in the order the
        /// items appear in the fragment.
        /// </summary>
        public Dictionary<ResultSectionKeyBase, List<NetLineItemMapping>> Mapping { get; } = new Dictionary<ResultSectionKeyBase, List<NetLineItemMapping>>();

        /// <summary>
        /// Inner entries of lineSectionSequence are cast to ResultSectionOrientedKey, so any other
        /// IResultSectionKey implementation there makes the casts throw InvalidCastException. The
        /// board origin arrives in board coordinate units and is converted with PcbHelper.
        /// </summary>
        public LinearElementsMapper(List<IResultSectionKey> lineSectionSequence, 
            IReadOnlyList<INetItemDataModel> transmissionLineFragment, 
            int boardXOrigin, int boardYOrigin,
            ISimulationResult simulationResult)
        {
            // For example, a two-item fragment would give the loop below the empty range 1..0;
            // returning here also skips building the tree.
            if (transmissionLineFragment.Count < 3) return; //first item as well as last item indices MUST be exempt from mapping
            
            var originXMillimeters = PcbHelper.CoordToMillimeters(boardXOrigin);
            var originYMillimeters = PcbHelper.CoordToMillimeters(boardYOrigin);

            var rBushTree = new RBush<PolylineSegmentSpatial>();
            rBushTree.BulkLoad(EnumeratePolylineSpatialDataItems(lineSectionSequence, originXMillimeters, originYMillimeters, simulationResult));

            // The tree is empty when the sequence has fewer than three sections or every inner
            // section has only degenerate segments, so the searches below always have at least one
            // candidate segment.
            if (rBushTree.Count == 0) return;

            //for non-pin pair elements i.e. net lines and vias, transmissionLineFragment may start with: pin - line - pin, pin - via - pin, line - pin - line, line - via - line
            // their dual typical ends: line - pin - line, line - via - line, pin - line - pin, pin - via - pin
            // we need to find line/via items in the middle of the fragment and project their pcb location onto SIP board section location
            //starting index of potential syntax candidates is 1

            for (var i = 1; i < transmissionLineFragment.Count - 1; i++)
            {
                // Only net line items are mapped; vias and pins in the middle of the fragment are
                // passed over.
                if (transmissionLineFragment[i] is INetLineItemDataModel netLineItemDataModel)
                {
                    // Both endpoints are converted to millimetres so they share the coordinate
                    // space of the R-tree segments built by ToPcbVector.
                    var pt1OnPcb = new Vector(PcbHelper.CoordToMillimeters(netLineItemDataModel.X), PcbHelper.CoordToMillimeters(netLineItemDataModel.Y));
                    var pt2OnPcb = new Vector(PcbHelper.CoordToMillimeters(netLineItemDataModel.X1), PcbHelper.CoordToMillimeters(netLineItemDataModel.Y1));

                    var firstPtClosestSegment = SpatialSearchHelper.SpatialSearchForClosestSegment<PolylineSegmentSpatial>(rBushTree, pt1OnPcb, out var firstParam);
                    // StartPtIndex plus the segment parameter gives a fractional vertex index
                    // along the section polyline. For example, a hit a quarter of the way along
                    // the segment starting at vertex 3 gives 3.25.
                    var firstClosestPt = firstPtClosestSegment.StartPtIndex + firstParam;
                    // IndexOf uses ResultSectionOrientedKey equality; since only inner sections
                    // are in the tree, the index lies between 1 and Count - 2.
                    var firstSectionIndex = lineSectionSequence.IndexOf(firstPtClosestSegment.ResultSection);

                    var secondPtClosestSegment = SpatialSearchHelper.SpatialSearchForClosestSegment<PolylineSegmentSpatial>(rBushTree, pt2OnPcb, out var secondParam);
                    var secondClosestPt = secondPtClosestSegment.StartPtIndex + secondParam;
                    var secondSectionIndex = lineSectionSequence.IndexOf(secondPtClosestSegment.ResultSection);

                    // The two endpoints can land in either order along the sequence, so the range
                    // is normalised; firstSectionIndex > secondSectionIndex means the line item
                    // runs against the sequence order.
                    var firstMapIndex = Math.Min(firstSectionIndex, secondSectionIndex);
                    var lastMapIndex = Math.Max(firstSectionIndex, secondSectionIndex);

                    for (var sectionCounter = firstMapIndex; sectionCounter <= lastMapIndex; sectionCounter++)
                    {
                        var element = (ResultSectionOrientedKey) lineSectionSequence[sectionCounter];
                        var isReversed = element.IsReversed;
                        var points = simulationResult.GetSectionVertices(element.ResultSectionKey);
                        // A section without vertices gets no mapping.
                        if (!points.Any()) continue;
                        // Index of the last vertex, used as the fractional index of the section's
                        // far end; for example, 5 vertices give 4.
                        double lastSegmentInd = points.Count - 1;

                        if (sectionCounter == firstMapIndex && sectionCounter == lastMapIndex) //first and last element to map are in same segment of sip
                        {
                            // The whole line item, 0 to 1, maps onto the stretch between the two
                            // hits, which is descending when the item runs against the vertex
                            // order.
                            CreateMapping(element.ResultSectionKey, netLineItemDataModel, firstClosestPt, secondClosestPt, 0, 1);
                        }
                        else if (sectionCounter == firstMapIndex) //first
                        {
                            // The end of this section facing the next section in the sequence: the
                            // last vertex normally, the first when the section is reversed.
                            var lastPointInSection = !isReversed ? points.Last() : points.First();
                            var lastPointVector = ToPcbVector(lastPointInSection, originXMillimeters, originYMillimeters);
                            double startParam, endParam; //save relative param of section last point to PCB segments
                            double lineStartParam, lineEndParam;

                            // True when the line item's first endpoint lies in the lower-indexed
                            // section. The section then spans from that hit to its far end, and
                            // the item from 0 to the projection of that end onto the item.
                            if (firstMapIndex == firstSectionIndex) //the interval starts in this line item
                            {
                                startParam = firstClosestPt; 
                                endParam = !isReversed ? lastSegmentInd : 0;
                                lineStartParam = 0;
                                SpatialSearchHelper.GetClosestPointOnLineSegment(lastPointVector, pt1OnPcb, pt2OnPcb, out lineEndParam);
                            }
                            else //it ends there
                            {
                                // Here the item's second endpoint is in this section. The section
                                // runs from its far end back to the hit, and the item from the
                                // projection of that end up to 1.
                                startParam = !isReversed ? lastSegmentInd : 0;
                                endParam = secondClosestPt;
                                SpatialSearchHelper.GetClosestPointOnLineSegment(lastPointVector, pt1OnPcb, pt2OnPcb, out lineStartParam);
                                lineEndParam = 1;
                            }

                            CreateMapping(element.ResultSectionKey, netLineItemDataModel, startParam, endParam, lineStartParam, lineEndParam);
                        }
                        else if (sectionCounter == lastMapIndex) //last section
                        {
                            // The end of this section facing the previous section in the sequence,
                            // mirroring the choice made for the first section.
                            var firstPointInSection = !isReversed ? points.First() : points.Last();
                            var firstPointVector = ToPcbVector(firstPointInSection, originXMillimeters, originYMillimeters);

                            double startParam, endParam;
                            double lineStartParam, lineEndParam;

                            // True when the line item's first endpoint is in the higher-indexed
                            // section, that is, when the item runs against the sequence order.
                            if (firstSectionIndex == lastMapIndex) // interval starts at this section
                            {
                                startParam = firstClosestPt;
                                endParam = !isReversed ? 0 : lastSegmentInd;
                                lineStartParam = 0;
                                SpatialSearchHelper.GetClosestPointOnLineSegment(firstPointVector, pt1OnPcb, pt2OnPcb, out lineEndParam);
                            }
                            else //it ends in this section 
                            {
                                // The item ends here, so the section side starts at the end facing
                                // the previous section and stops at the second hit. The item side
                                // runs from the projection of that end to 1.
                                startParam = !isReversed ? 0 : lastSegmentInd;
                                endParam = secondClosestPt;
                                SpatialSearchHelper.GetClosestPointOnLineSegment(firstPointVector, pt1OnPcb, pt2OnPcb, out lineStartParam);
                                lineEndParam = 1;
                            }

                            CreateMapping(element.ResultSectionKey, netLineItemDataModel, startParam, endParam, lineStartParam, lineEndParam);
                        }
                        else //something in between
                        {
                            //section points follow the direction from the line item start to its end
                            var isAlongLineItem = firstSectionIndex > secondSectionIndex ? isReversed : !isReversed;
                            
                            // The whole section is mapped, ordered so its first index meets the
                            // lower item parameter; for example, with 5 vertices and
                            // isAlongLineItem false the section runs from 4 down to 0.
                            var section1ParamStart = isAlongLineItem ? 0d : lastSegmentInd;
                            var section1ParamEnd = isAlongLineItem ? lastSegmentInd : 0d;

                            var firstPt = isAlongLineItem ? points.First() : points.Last();
                            var lastPt2 = isAlongLineItem ? points.Last() : points.First();

                            // Projecting both section ends onto the line item gives the stretch of
                            // the item this middle section covers.
                            SpatialSearchHelper.GetClosestPointOnLineSegment(ToPcbVector(firstPt, originXMillimeters, originYMillimeters),
                                pt1OnPcb, pt2OnPcb, out var last2RelParam);
                            SpatialSearchHelper.GetClosestPointOnLineSegment(ToPcbVector(lastPt2, originXMillimeters, originYMillimeters),
                                pt1OnPcb, pt2OnPcb, out var last1RelParam);

                            CreateMapping(element.ResultSectionKey, netLineItemDataModel, section1ParamStart,
                                section1ParamEnd, last2RelParam, last1RelParam);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends rather than replaces, so repeated calls for one section key accumulate one entry
        /// per line item piece.
        /// </summary>
        private void CreateMapping(ResultSectionKeyBase section, INetLineItemDataModel lineItem, double resultSectionParamStart,
            double resultSectionParamEnd, double lineItemParamStart, double lineItemParamEnd)
        {
            if (!Mapping.TryGetValue(section, out var list))
            {
                list = new List<NetLineItemMapping>();
                Mapping.Add(section, list);
            }

            list.Add(new NetLineItemMapping(section, lineItem, resultSectionParamStart, resultSectionParamEnd, lineItemParamStart, lineItemParamEnd));
        }

        /// <summary>
        /// Lazily yields one tree entry per non-degenerate segment of each inner section, consumed
        /// once by BulkLoad. The first and last sections are never indexed, so search hits can only
        /// fall on inner sections.
        /// </summary>
        private IEnumerable<PolylineSegmentSpatial> EnumeratePolylineSpatialDataItems(IReadOnlyList<IResultSectionKey> lineSectionSequence,
            double boardXOriginMm, double boardYOriginMm, ISimulationResult simulationResult)
        {
            for (var i = 1; i < lineSectionSequence.Count - 1; i++) //exempt the first and the last elements
            {
                var section = lineSectionSequence[i];
                var vertices = simulationResult.GetSectionVertices(((ResultSectionOrientedKey)section).ResultSectionKey);

                // Segment j-1..j carries StartPtIndex j-1, which the constructor adds to the
                // segment parameter; a section with fewer than two vertices yields nothing.
                for (var j = 1; j < vertices.Count; j++)
                {
                    var startPtIndex = j - 1;
                    var startPt = vertices[startPtIndex];
                    var endPt = vertices[j];
                    
                    // Zero-length segments are dropped. Because StartPtIndex comes from j, the
                    // indices of the following segments stay aligned with the vertex list.
                    if (Math.Abs(endPt.X - startPt.X) < 1E-9 && Math.Abs(endPt.Y - startPt.Y) < 1E-9)
                        continue;

                    var startInVector = ToPcbVector(startPt, boardXOriginMm, boardYOriginMm);
                    var endInVector = ToPcbVector(endPt, boardXOriginMm, boardYOriginMm);

                    yield return new PolylineSegmentSpatial(section, startPtIndex, startInVector, endInVector);
                }
            }
        }

        /// <summary>
        /// Scales a result vertex by 1000 and offsets it by the board origin in millimetres,
        /// matching line item endpoints converted by PcbHelper.CoordToMillimeters.
        /// </summary>
        private Vector ToPcbVector(IPoint pt, double boardXOriginMm, double boardYOriginMm)
        {
            return new Vector(pt.X * 1000 + boardXOriginMm, pt.Y * 1000 + boardYOriginMm);
        }

        /// <summary>
        /// Tree entry that remembers which oriented section its segment came from, so a search hit
        /// can be traced back to the sequence.
        /// </summary>
        private class PolylineSegmentSpatial : PolylineSegmentSpatialBase
        {
            public IResultSectionKey ResultSection { get; }

            public PolylineSegmentSpatial(IResultSectionKey resultSection,
                int startPtIndex, Vector startPt, Vector endPt) : base(startPtIndex,
                startPt, endPt)
            {
                ResultSection = resultSection;
            }
        }
    }

    /// <summary>
    /// One correspondence between a stretch of a result section and a stretch of a net line item.
    /// ResultSectionParam and ResultSectionParam1 are fractional vertex indices on the section and
    /// may be descending. LineItemParam and LineItemParam1 run from 0 at X,Y to 1 at X1,Y1.
    /// </summary>
    internal struct NetLineItemMapping
    {
        public NetLineItemMapping(IResultSectionKey resultSectionKey, INetLineItemDataModel lineItem, double resultSectionParam, double resultSectionParam1, double lineItemParam, double lineItemParam1)
        {
            ResultSectionKey = resultSectionKey;
            LineItem = lineItem;
            ResultSectionParam = resultSectionParam;
            ResultSectionParam1 = resultSectionParam1;
            LineItemParam = lineItemParam;
            LineItemParam1 = lineItemParam1;
        }

        public IResultSectionKey ResultSectionKey { get; }
        public INetLineItemDataModel LineItem { get; }

        public double ResultSectionParam { get; }
        public double ResultSectionParam1 { get; }
        public double LineItemParam { get; }
        public double LineItemParam1 { get; }
    }

    /// <summary>
    /// Pairs a result section key with the direction in which the section is traversed; the element
    /// queries delegate to the wrapped key.
    /// </summary>
    public class ResultSectionOrientedKey : IResultSectionKey
    {
        public ResultSectionOrientedKey(ResultSectionKeyBase resultSectionKey, bool isReversed)
        {
            ResultSectionKey = resultSectionKey;
            IsReversed = isReversed;
        }

        public ResultSectionKeyBase ResultSectionKey { get; }
        public bool IsReversed { get; }

        public ElementType ElementType => ResultSectionKey.ElementType;

        public int ElementIndex => ResultSectionKey.ElementIndex;

        public Guid SimResultId => ResultSectionKey.SimResultId;

        public bool IsLinear()
        {
            return ResultSectionKey.IsLinear();
        }

        public bool IsPin()
        {
            return ResultSectionKey.IsPin();
        }

        public bool IsVia()
        {
            return ResultSectionKey.IsVia();
        }

        public override bool Equals(object? obj)
        {
            return obj is ResultSectionOrientedKey other && Equals(other);
        }

        /// <summary>
        /// Equal only when both the wrapped keys and the directions match, so one section in
        /// opposite directions gives two distinct keys; List.IndexOf in the mapper relies on this
        /// equality.
        /// </summary>
        protected bool Equals(ResultSectionOrientedKey other)
        {
            return Equals(ResultSectionKey, other.ResultSectionKey) && IsReversed == other.IsReversed;
        }

        public override int GetHashCode()
        {
            // The multiply-by-397 and XOR combination keeps equal keys hashing alike, and
            // unchecked lets the multiplication wrap instead of throwing.
            unchecked
            {
                return ((ResultSectionKey != null ? ResultSectionKey.GetHashCode() : 0) * 397) ^ IsReversed.GetHashCode();
            }
        }
    }
}
