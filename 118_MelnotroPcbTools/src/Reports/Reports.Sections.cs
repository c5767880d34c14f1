/*
 * Builds the sections of the board information report and the net status report, each as a table
 * written through WriteRows into a PCBReport. It also locates a component's centre and pin 1 for
 * pick and place, and summarises a library component. The hole, slot and square hole sections
 * share state with callbacks defined alongside them: doingPlated, curHoleSize, curSlotLength and
 * the count fields. Each of these sections resets the used marks on pads and vias, repeatedly asks
 * for the next smallest unused size and counts objects of that size, then resets the marks again.
 * Counting honours selectedObjects, so only selected objects count when it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;
using RT_Report;
using DataModelUtils = Melnotro.Pcb.DataModel.Common.Utils;

namespace Melnotro.Pcb.Tools.Reports
{
    /// <summary>
    /// The board information report's sections (specifications, routing, layers, drill pairs,
    /// copper area, holes, slots, square holes, size lists), the net status report, a component's
    /// position and first pin for the pick and place file, and a library component's summary.
    /// </summary>
    public static partial class Reports
    {
        /// <summary>
        /// The centre of the rectangle the component's pads span; the component's origin when it
        /// has no pads.
        /// </summary>
        private static void GetXYCenter(Comp aComponent, ref int X, ref int Y)
        {
            // The bounds start inverted so that the first pad the SetMaxMin callback sees sets all
            // four of them; they stay inverted only if no pad is visited.
            minX = int.MaxValue;
            minY = int.MaxValue;
            maxX = int.MinValue;
            maxY = int.MinValue;
            aComponent.ProcessItems(TReportCallHelper.SetMaxMin, new TObjectSet(TObjectId.ePadObject));
            // minX still above maxX means the component has no pads, so its own origin is used
            // instead.
            if (minX > maxX)
            {
                X = GetField.GetComponentX(aComponent);
                Y = GetField.GetComponentY(aComponent);
                return;
            }
            // Adding half the span to the minimum keeps the sum from overflowing for large
            // coordinates, and integer division rounds toward the minimum; for example, minX 100
            // and maxX 301 give 100 + 201 / 2 = 200.
            X = minX + (maxX - minX) / 2;
            Y = minY + (maxY - minY) / 2;
        }

        /// <summary>
        /// The component's pin 1 (named "1", "A" or "A1"), else its first pad; null without pads.
        /// </summary>
        private static Pad FirstPin(Comp aComponent)
        {
            // first is shared with the CheckPadNumber callback and must be cleared here, or a
            // component without pads would return the previous component's pin.
            first = null;
            aComponent.ProcessItems(TReportCallHelper.CheckPadNumber, new TObjectSet(TObjectId.ePadObject));
            return first;
        }

        /// <summary>
        /// Formats a coordinate as text in the board's current display unit, using the snap-unit
        /// formatting.
        /// </summary>
        private static string CoordText(Board aBoard, int aCoord) => Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(aBoard.GetState_DisplayUnit(), aCoord);

        /// <summary>
        /// Takes any ProcessAll-style method and counts the primitives it visits; when
        /// selectedObjects is set, only selected ones count.
        /// </summary>
        private static int CountOf(Action<Action<Primitive>> aProcessAll)
        {
            int count = 0;
            aProcessAll(p =>
            {
                if (!selectedObjects || p.Selected)
                    count++;
            });
            return count;
        }

        private partial class TNetReporter
        {
            /// <summary>
            /// A table of the board's nets by name: the layers they route on, their routed length
            /// and their vias.
            /// </summary>
            public PCBReport CreateReport()
            {
                // The nets are gathered into a list first so they can be sorted before any row is
                // written.
                var report = new PCBReport("Net Status Report", fBoard.FileName());
                var nets = new List<Net>();
                fBoard.ProcessAllNets(p =>
                {
                    if (p is Net net)
                        nets.Add(net);
                });
                report.StartReport(fBoard.DisplayUnit);
                report.StartTable("Nets", new object[] { "Net", "Layer", "Routed Length", "Vias" }, new TTableOptions());
                // Rows are sorted by name ignoring case; OrderBy is stable, so names that differ
                // only in case keep the board's order.
                foreach (var net in nets.OrderBy(n => n.Name, StringComparer.OrdinalIgnoreCase))
                    report.WriteRow(new object[] { net.Name, NetLayerStr(net), CoordText(fBoard, (int)net.GetState_RoutedLength()), net.GetState_ViaCount().ToString() });
                report.EndTable();
                report.EndReport();
                return report;
            }
        }

        private partial class TBoardReporter
        {
            /// <summary>
            /// Every section goes through this helper, so each table is started and ended exactly
            /// once even when there are no rows.
            /// </summary>
            private void WriteRows(string aTitle, object[] aHeadings, IEnumerable<object[]> aRows)
            {
                PCBReport.StartTable(aTitle, aHeadings, new TTableOptions());
                foreach (var row in aRows)
                    PCBReport.WriteRow(row);
                PCBReport.EndTable();
            }

            private void ReportBoardSpecs()
            {
                // Board width by height, taken from the board's bounding extents, for example
                // "100mm x 80mm".
                string size = CoordText(fBoard, fBoard.BoardMaximumX - fBoard.BoardMinimumX) + " x " + CoordText(fBoard, fBoard.BoardMaximumY - fBoard.BoardMinimumY);
                WriteRows(kBoardSpecs, new object[] { "Item", "Value" }, new[]
                {
                    new object[] { "Board Size", size },
                    new object[] { "Components", CountOf(proc => fBoard.ProcessAllComponents(proc)).ToString() },
                    new object[] { "Nets", CountOf(fBoard.ProcessAllNets).ToString() },
                    new object[] { "Pads", CountOf(fBoard.ProcessAllPads).ToString() },
                    new object[] { "Vias", CountOf(fBoard.ProcessAllVias).ToString() },
                    new object[] { "Tracks", CountOf(fBoard.ProcessAllTracks).ToString() },
                    new object[] { "Arcs", CountOf(fBoard.ProcessAllArcs).ToString() },
                    new object[] { "Fills", CountOf(fBoard.ProcessAllFills).ToString() },
                    new object[] { "Regions", CountOf(fBoard.ProcessAllRegions).ToString() },
                    new object[] { "Polygons", CountOf(fBoard.ProcessAllPolygons).ToString() },
                    new object[] { "Texts", CountOf(fBoard.ProcessAllTexts).ToString() },
                });
            }

            /// <summary>
            /// The nets with routed copper against all nets, and the routed length in all.
            /// </summary>
            private void ReportRoutingInfo()
            {
                int nets = 0, routed = 0;
                long length = 0;
                // Unselected nets are skipped when selectedObjects is set, so both totals and the
                // completion figure cover the same nets.
                fBoard.ProcessAllNets(p =>
                {
                    if (p is not Net net || (selectedObjects && !net.Selected))
                        return;
                    nets++;
                    long netLength = net.GetState_RoutedLength();
                    if (netLength > 0)
                        routed++;
                    // The length is summed in a long because many nets can exceed int; it is
                    // clamped to int.MaxValue only when formatted.
                    length += netLength;
                });
                // Completion is truncated to a whole percent, so 2 routed nets of 3 show as 66%. A
                // board with no nets shows 100% rather than dividing by zero.
                WriteRows(kRoutingInfo, new object[] { "Item", "Value" }, new[]
                {
                    new object[] { "Nets", nets.ToString() },
                    new object[] { "Routed Nets", routed.ToString() },
                    new object[] { "Routing Completion", nets == 0 ? "100%" : $"{routed * 100 / nets}%" },
                    new object[] { "Routed Length", CoordText(fBoard, (int)Math.Min(int.MaxValue, length)) },
                });
            }

            /// <summary>
            /// The objects on each layer (every kind but fills, pads and vias), by layer.
            /// </summary>
            private void ReportLayerInfo()
            {
                // Keying by display name means rows come out sorted by that text, not by layer
                // stack order.
                var counts = new SortedDictionary<string, int>();
                void Count(Primitive p)
                {
                    // Besides the selection test, only object kinds listed in
                    // ReportLayerInfo_objectToReport are counted.
                    if ((selectedObjects && !p.Selected) || !ReportLayerInfo_objectToReport.ContainsValue(p.ObjectID))
                        return;
                    string layer = fBoard.GetLayerNumberedDisplayName(p.Layer);
                    // The first object on a layer starts its count at 1; later ones add 1.
                    counts[layer] = counts.TryGetValue(layer, out var n) ? n + 1 : 1;
                }
                fBoard.ProcessAllTracks(Count);
                fBoard.ProcessAllArcs(Count);
                fBoard.ProcessAllTexts(Count);
                fBoard.ProcessAllRegions(Count);
                fBoard.ProcessAllPolygons(Count);
                WriteRows(kLayerInfo, new object[] { "Layer", "Objects" },
                    counts.Select(c => new object[] { c.Key, c.Value.ToString() }));
            }

            /// <summary>
            /// The vias of each drill pair (the layers a via spans), counted by pair.
            /// </summary>
            private void ReportLayerPair()
            {
                // Pairs are kept in first-seen order, and the Any check adds each low/high
                // combination only once, however many vias share it.
                var pairs = new List<(TV7_LayerWrapper Low, TV7_LayerWrapper High)>();
                fBoard.ProcessAllVias(p =>
                {
                    if (p is Via via && !pairs.Any(pair => pair.Low == via.vLowLayer && pair.High == via.vHighLayer))
                        pairs.Add((via.vLowLayer, via.vHighLayer));
                });
                WriteRows(kLayerPair, new object[] { "Layer Pair", "Vias" },
                    pairs.Select(pair => new object[] { fBoard.GetLayerNumberedDisplayName(pair.Low) + " - " + fBoard.GetLayerNumberedDisplayName(pair.High), CtBlindAndBuriedVias(fBoard, pair.Low, pair.High).ToString() }));
            }

            /// <summary>
            /// The copper area of each electrical layer, in square board units.
            /// </summary>
            private void ReportCopperArea()
            {
                var rows = new List<object[]>();
                // The copper body list is fetched once and reused for every layer's area.
                var copper = fBoard.GetState_CopperBodyList();
                var layers = fBoard.LayerIterator();
                layers.AddFilter_ElectricalLayers();
                // First and Next return false when no layer is left, which ends the loop; only
                // electrical layers pass the filter.
                for (bool more = layers.First(); more; more = layers.Next())
                    rows.Add(new object[] { fBoard.GetLayerNumberedDisplayName(layers.Layer()), fBoard.GetState_LayerArea(copper, layers.Layer()).ToString("0.##") });
                WriteRows("Copper Area", new object[] { "Layer", "Area" }, rows);
            }

            /// <summary>
            /// Used marks are cleared before a size scan so every hole is a candidate, and after it
            /// so the next section starts fresh.
            /// </summary>
            private void ResetUsed()
            {
                fBoard.ProcessAllPads(ResetPadUsed);
                fBoard.ProcessAllVias(ResetViaUsed);
            }

            /// <summary>
            /// The round holes by size, smallest first: pads and (plated only) vias of each size.
            /// </summary>
            private void ReportHoles(bool aPlated)
            {
                // doingPlated tells the shared callbacks whether this pass looks at plated or
                // non-plated holes.
                doingPlated = aPlated;
                ResetUsed();
                var rows = new List<object[]>();
                while (true)
                {
                    // A negative size bounds the search by its magnitude and stays negative when
                    // no unused hole is left.
                    curHoleSize = -int.MaxValue;
                    GetNextSmallestHole(fBoard);
                    if (curHoleSize < 0)
                        break;
                    // The counting callbacks count holes of curHoleSize, and the loop relies on
                    // them marking those holes as used so the next search finds a larger size.
                    fBoard.ProcessAllVias(CtViaHoles);
                    fBoard.ProcessAllPads(CtPadHoles);
                    // Sizes with nothing counted add no row.
                    if (pCt + vCt > 0)
                        rows.Add(new object[] { CoordText(fBoard, curHoleSize), pCt.ToString(), vCt.ToString(), (pCt + vCt).ToString() });
                }
                ResetUsed();
                WriteRows(aPlated ? kPlatedHoles : kNonPlatedHoles, new object[] { "Hole Size", "Pads", "Vias", "Total" }, rows);
            }

            /// <summary>
            /// The slot holes by size, then by length, smallest first.
            /// </summary>
            private void ReportSlots(bool aPlated)
            {
                doingPlated = aPlated;
                ResetUsed();
                var rows = new List<object[]>();
                while (true)
                {
                    curHoleSize = -int.MaxValue;
                    GetNextSmallestSlot(fBoard);
                    if (curHoleSize < 0)
                        break;
                    // The same negative-bound search is used for the slot length within the
                    // current slot width, so one row is written per width and length.
                    curSlotLength = -int.MaxValue;
                    GetNextSmallestSlotByLength(fBoard);
                    fBoard.ProcessAllPads(CtPadSlots);
                    if (pSlotsCt > 0)
                        rows.Add(new object[] { CoordText(fBoard, curHoleSize) + " x " + CoordText(fBoard, curSlotLength), pSlotsCt.ToString() });
                }
                ResetUsed();
                WriteRows(aPlated ? kPlatedSlots : kNonPlatedSlots, new object[] { "Slot Size", "Pads" }, rows);
            }

            private void ReportSquareHoles(bool aPlated)
            {
                doingPlated = aPlated;
                ResetUsed();
                var rows = new List<object[]>();
                while (true)
                {
                    // The same smallest-first, negative-bound loop is used as for round holes.
                    curHoleSize = -int.MaxValue;
                    GetNextSmallestSquareHole(fBoard);
                    if (curHoleSize < 0)
                        break;
                    fBoard.ProcessAllPads(CtPadSquareHoles);
                    if (pSquareHolesCt > 0)
                        rows.Add(new object[] { CoordText(fBoard, curHoleSize), pSquareHolesCt.ToString() });
                }
                ResetUsed();
                WriteRows(aPlated ? kPlatedSquareHoles : kNonPlatedSquareHoles, new object[] { "Hole Size", "Pads" }, rows);
            }

            /// <summary>
            /// The collected sizes, smallest first, with their counts; sizes are coordinates in the
            /// display unit when aIsCoord, plain numbers (entries, degrees) otherwise.
            /// </summary>
            private void ReportSizeList(string aTitle, bool aIsCoord)
            {
                var rows = new List<object[]>();
                // sizeList is a chain of nullable entries, each linking to the next, and is walked
                // until Next is null; its order is the order the rows appear in.
                for (var p = sizeList; p != null; p = p.Value.Next)
                    rows.Add(new object[] { aIsCoord ? CoordText(fBoard, p.Value.Size) : p.Value.Size.ToString(), p.Value.Count.ToString() });
                WriteRows(aTitle, new object[] { "Size", "Count" }, rows);
            }

            /// <summary>
            /// The collected solder mask expansions, smallest first, counted on the top and the
            /// bottom side.
            /// </summary>
            private void ReportSolderSizeList(string aTitle, string aColumn1, string aColumn2)
            {
                // The hash keeps no order, so entries are sorted by size here when the table is
                // written.
                WriteRows(aTitle, new object[] { "Size", aColumn1, aColumn2 },
                    sizeHash.Values.OrderBy(r => r.Size).Select(r => new object[] { CoordText(fBoard, r.Size), r.Count1.ToString(), r.Count2.ToString() }));
            }
        }

        private partial class TComponentReport
        {
            /// <summary>
            /// The component's objects counted by kind.
            /// </summary>
            private void WriteSummary()
            {
                // Counts are keyed by the object kind's enum name, so the summary is listed
                // alphabetically by that name.
                var counts = new SortedDictionary<string, int>();
                Component.ProcessItems((Primitive p) =>
                {
                    string kind = p.ObjectID.ToString();
                    counts[kind] = counts.TryGetValue(kind, out var n) ? n + 1 : 1;
                }, DataModelUtils.AllObjects);
                F.WriteLine("");
                // The header puts "Count" at column 21, which matches a kind name padded to 20
                // characters plus one space.
                F.WriteLine("Object Kind          Count");
                F.WriteLine("-----------------------------------------------");
                foreach (var count in counts)
                    F.WriteLine(count.Key.PadRight(20) + " " + count.Value);
            }
        }
    }
}
