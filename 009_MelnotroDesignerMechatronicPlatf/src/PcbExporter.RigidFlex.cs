/*
 * Builds the rigid-flex topology of the current PCB board for export: a list of split lines, a map
 * of board regions keyed by region name, and a list of bending lines, returned together as one
 * tuple. GetRigidFlexBoardTopology picks one of two paths. The RF10 path reads split lines first,
 * finds the region on each side of every split line by probing a point, and gathers the bending
 * lines of each newly added region. The RF20 path reads the region pair stored on each split line
 * and takes all regions at once, then checks that regions which touch in space and in layer range
 * are joined by split lines and form one connected group. Problems never stop the export: each one
 * becomes a warning IssueDescriptor appended to the caller's issues list and is also logged
 * through errorHandlingService.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using PCB;
using Melnotro.Designer.Mechatronic.Platform.Properties;
using System.ComponentModel.Composition;
using Melnotro.SDK;

namespace Melnotro.Designer.Mechatronic.Platform
{
    internal partial class PcbExporter
    {
        /// <summary>
        /// Returns three empty collections on SolidWorks hosts or when the region-name check fails;
        /// otherwise it returns the result of one of the two topology paths. The issues list is
        /// only appended to, never cleared, so the caller owns it and can pass one list through
        /// several export steps.
        /// </summary>
        private Tuple<List<SplitLine>, Dictionary<string, BoardRegion>, List<BendingLine>> GetRigidFlexBoardTopology(List<IssueDescriptor> issues)
        {
            using (ScopesLogger logger = new ScopesLogger(errorHandlingService, false))
            {
                var result = Tuple.Create(new List<SplitLine>(), new Dictionary<string, BoardRegion>(), new List<BendingLine>());

                if (this.hostingEnvironmentService.HostProduct == HostProduct.Solidworks ||
                    this.hostingEnvironmentService.HostProduct == HostProduct.SolidworksIntegrationExtension)
                {
                    logger.Debug("Empty rigid-flex topology is returned for " + this.hostingEnvironmentService.HostProduct);
                    return result;
                }

                // A false result from the name check ends the build with the empty collections
                // created above.
                if (!CheckBoardRegionNames(issues))
                {
                    return result;
                }

                // The RF20 path is taken only when the board is in that mode and the setting is
                // also on; if either is false, the RF10 path below runs even on an RF20 board.
                if (AdBoardUtil.IsRigidFlex2Mode(this.board) && AdBoardUtil.IsRigidFlex2ModeSettingOn())
                {
                    return GetRigidFlexBoardTopologyRF20(issues);
                }
                else
                {
                    List<SplitLine> splitLines = GetSplitLinesRF10(issues);
                    Dictionary<string, BoardRegion> regions = new Dictionary<string, BoardRegion>();

                    Dictionary<IPCB_BendingLine, BendingLine> boardBendingLines = new Dictionary<IPCB_BendingLine, BendingLine>();
                    // Only Item2 of this range is used, and it is passed to AddBoardRegion as the
                    // maximum PCB z.
                    Tuple<int, int> zRange = GetMaxPcbRegionZRange(splitLines);
                    IPCB_BoardEx2 boardExt = this.board as IPCB_BoardEx2;

                    // A region usually borders several split lines, so it is probed once per side
                    // of each line; the return value of AddBoardRegion lets
                    // AddBoardRegionAndBendsRF10 skip regions already in the map. A region touched
                    // by no split line is never added on this path.
                    foreach (SplitLine splitLine in splitLines)
                    {
                        BoardPoint? leftPoint, rightPoint;
                        TopologyHelper.ComputeLeftRightRegionInnerPoint(splitLine, out leftPoint, out rightPoint);

                        // Both inner points are read through Value, so the helper must set them
                        // for every split line; a null point would throw
                        // InvalidOperationException. A lookup that finds no region gives null, and
                        // that side is skipped.
                        IPCB_BoardRegion leftRegion = boardExt.GetBoardRegionAtPoint(leftPoint.Value.X, leftPoint.Value.Y);
                        IPCB_BoardRegion rightRegion = boardExt.GetBoardRegionAtPoint(rightPoint.Value.X, rightPoint.Value.Y);

                        if (leftRegion != null)
                        {
                            AddBoardRegionAndBendsRF10(regions, leftRegion, leftPoint, zRange.Item2, null, boardBendingLines, splitLines, issues);
                        }

                        if (rightRegion != null)
                        {
                            AddBoardRegionAndBendsRF10(regions, rightRegion, rightPoint, zRange.Item2, null, boardBendingLines, splitLines, issues);
                        }
                    }

                    // Bending lines are keyed by their PCB object while they are collected, so a
                    // line seen from two regions appears once in the list.
                    return Tuple.Create<List<SplitLine>, Dictionary<string, BoardRegion>, List<BendingLine>>(splitLines, regions, boardBendingLines.Values.ToList());
                }
            }
        }

        /// <summary>
        /// Adds one region to the map and merges its bending lines into the shared dictionary, but
        /// only when the region was newly added. Keys already present are filtered out before
        /// AddRange, so a bending line reachable from two regions keeps the entry from the first
        /// region processed.
        /// </summary>
        private void AddBoardRegionAndBendsRF10(Dictionary<string, BoardRegion> regions, IPCB_BoardRegion region, BoardPoint? innerPoint, int maxPcbZ,
                                                List<IPCB_BoardRegion> boardRegions, Dictionary<IPCB_BendingLine, BendingLine> bendingLines, 
                                                List<SplitLine> splitLines, List<IssueDescriptor> issues)
        {
            bool isAdded = AddBoardRegion(regions, region, innerPoint, maxPcbZ, splitLines, issues);
            
            if (isAdded)
            {
                var regionRegendLines = GetBendingLinesRF10(region).Where(x => !bendingLines.ContainsKey(x.Key));
                bendingLines.AddRange(regionRegendLines.ToDictionary(itm => itm.Key, itm => itm.Value));
            }
        }

        /// <summary>
        /// Reads every split line of the board outline as a straight segment at z 0 with no shape,
        /// and names its left and right regions by probing a point on each side. A split line with
        /// either side unresolved still goes into the list, with that name left unset, and it also
        /// produces a warning issue.
        /// </summary>
        private List<SplitLine> GetSplitLinesRF10(List<IssueDescriptor> issues)
        {
            using (ScopesLogger logger = new ScopesLogger(errorHandlingService, true))
            {
                List<SplitLine> splitLines = new List<SplitLine>();

                IPCB_BoardEx2 boardExt = this.board as IPCB_BoardEx2;
                IPCB_BoardOutline boardOutline = this.board.GetState_BoardOutline();

                for (int index = 0; index < boardOutline.GetState_SplitLineCount(); index++)
                {
                    IPCB_SplitBoardRegionLine line = boardOutline.GetState_SplitLine(index);
                    CoordPoint fromBoardPoint = line.GetState_FromPoint();
                    CoordPoint toBoardPoint = line.GetState_ToPoint();

                    BoardPoint startPoint = new BoardPoint(fromBoardPoint.X, fromBoardPoint.Y, 0);
                    BoardPoint endPoint = new BoardPoint(toBoardPoint.X, toBoardPoint.Y, 0);

                    SplitLine splitLine = new SplitLine(startPoint, endPoint, null);
                    BoardPoint? leftPoint, rightPoint;
                    TopologyHelper.ComputeLeftRightRegionInnerPoint(splitLine, out leftPoint, out rightPoint);

                    IPCB_BoardRegion leftRegion = boardExt.GetBoardRegionAtPoint(leftPoint.Value.X, leftPoint.Value.Y);
                    IPCB_BoardRegion rightRegion = boardExt.GetBoardRegionAtPoint(rightPoint.Value.X, rightPoint.Value.Y);
                    // Names are set for whichever side resolved, even when the other side did not.
                    if (leftRegion != null) splitLine.LeftRegionName = leftRegion.GetState_Name();
                    if (rightRegion != null) splitLine.RightRegionName = rightRegion.GetState_Name();

                    if ((leftRegion != null) && (rightRegion != null))
                    {
                        logger.Debug("Found splitline between regions '" + leftRegion.GetState_Name() + "' and '" + rightRegion.GetState_Name() + "'");
                    }
                    else
                    {
                        // The warning is added to issues for the export report and is also logged,
                        // once for each unresolved line.
                        string message = String.Format(LocalizedStrings.MessageCannotFindRegionForSplitLine, splitLine.ToTraceString(this.board));

                        issues.Add(new IssueDescriptor()
                        {
                            Level = LogEntry.Status.Warning,
                            Message = message,
                            LogType = LogEntry.LogType.Common,
                            ObjectType = BoardObjectType.SplitLine
                        });

                        this.errorHandlingService.LogWarning(message);
                    }

                    // Added even when a region is missing, so users of the list must allow an
                    // unset LeftRegionName or RightRegionName.
                    splitLines.Add(splitLine);
                }

                return splitLines;
            }
        }

        /// <summary>
        /// Unlike RF10, the region pair comes from the split line object itself. Regions are taken
        /// from the full board list rather than found through split lines, so a region with no
        /// split line is still added and is then reported by CheckRegionConnection. Returns empty
        /// collections when the board has no regions.
        /// </summary>
        private Tuple<List<SplitLine>, Dictionary<string, BoardRegion>, List<BendingLine>> GetRigidFlexBoardTopologyRF20(List<IssueDescriptor> issues)
        {
            using (ScopesLogger logger = new ScopesLogger(errorHandlingService, true))
            {
                Dictionary<string, BoardRegion> regions = new Dictionary<string, BoardRegion>();
                List<SplitLine> splitLines = new List<SplitLine>();

                IPCB_BoardOutline boardOutline = this.board.GetState_BoardOutline();
                List<IPCB_BoardRegion> pcbBoardRegions = this.GetAllBoardRegionsRF20();

                if (pcbBoardRegions == null || !pcbBoardRegions.Any())
                {
                    return Tuple.Create(splitLines, regions, new List<BendingLine>());
                }

                for (int index = 0; index < boardOutline.GetState_SplitLineCount(); index++)
                {
                    IPCB_SplitBoardRegionLine line = boardOutline.GetState_SplitLine(index);
                    // Only split lines of the arc-capable type are used; any other split line is
                    // logged at debug level and dropped without an issue.
                    IPCB_SplitBoardRegionWithArcs regionWithArcs = line as IPCB_SplitBoardRegionWithArcs;

                    if (regionWithArcs != null)
                    {
                        CoordPoint fromBoardPoint = line.GetState_FromPoint();
                        CoordPoint toBoardPoint = line.GetState_ToPoint();

                        BoardPoint startPoint = new BoardPoint(fromBoardPoint.X, fromBoardPoint.Y, 0);
                        BoardPoint endPoint = new BoardPoint(toBoardPoint.X, toBoardPoint.Y, 0);
                        // The geometric shape carries the arcs, while the start and end points
                        // describe only the chord, flattened to z 0.
                        SplitLine splitLine = new SplitLine(startPoint, endPoint, PcbToShapeFactory.GetGeometricShape(regionWithArcs));

                        IPCB_BoardRegion leftRegion = regionWithArcs.GetProperty_LeftBoardRegion();
                        IPCB_BoardRegion rightRegion = regionWithArcs.GetProperty_RightBoardRegion();

                        // A split line missing either region is warned about and, unlike in RF10,
                        // left out of the list.
                        if ((leftRegion != null) && (rightRegion != null))
                        {
                            logger.Debug("Found splitline between regions '" + leftRegion.GetState_Name() + "' and '" + rightRegion.GetState_Name() + "'");

                            splitLine.LeftRegionName = leftRegion.GetState_Name();
                            splitLine.RightRegionName = rightRegion.GetState_Name();

                            // Drops a split line that is already present with the same region
                            // pair, in either order, and the same end points, in either direction.
                            // Example: a line A|B from (0,0) to (10,0) is a duplicate of B|A from
                            // (10,0) to (0,0), but not of A|B from (0,0) to (10,5).
                            if (!splitLines.Any(s => ((s.RightRegionName == splitLine.RightRegionName
                                                    && s.LeftRegionName == splitLine.LeftRegionName)
                                                || (s.RightRegionName == splitLine.LeftRegionName
                                                    && s.LeftRegionName == splitLine.RightRegionName))
                                                 && ((s.StartPoint == splitLine.StartPoint && s.EndPoint == splitLine.EndPoint)
                                                    || (s.StartPoint == splitLine.EndPoint && s.EndPoint == splitLine.StartPoint))))
                            {
                                splitLines.Add(splitLine);
                            }
                        }
                        else
                        {
                            string message = AdBoardUtil.FormatBoardLine(LocalizedStrings.MessageCannotFindRegionForSplitLine, splitLine, this.board);

                            issues.Add(new IssueDescriptor()
                            {
                                Level = LogEntry.Status.Warning,
                                Message = message,
                                LogType = LogEntry.LogType.Common,
                                ObjectType = BoardObjectType.SplitLine
                            });

                            this.errorHandlingService.LogWarning(message);
                        }
                    }
                    else
                    {
                        logger.Debug("Wrong split line type is found");
                    }
                }

                // Bending lines are read from all regions before the regions are added; zRange
                // depends only on the split lines kept above.
                var boardBendingLines = GetBendingLinesRF20(pcbBoardRegions, issues);
                Tuple<int, int> zRange = GetMaxPcbRegionZRange(splitLines);

                foreach (var pcbBoardRegion in pcbBoardRegions)
                {
                    // A null inner point is passed because every region here comes from the board
                    // list and not from a probe.
                    AddBoardRegion(regions, pcbBoardRegion, null, zRange.Item2, splitLines, issues);
                }

                // Runs after all regions are in the map. Its warnings go into issues, and the
                // topology returned below is the same whatever it finds.
                CheckRegionConnection(regions, splitLines, issues);

                return Tuple.Create<List<SplitLine>, Dictionary<string, BoardRegion>, List<BendingLine>>(splitLines, regions, boardBendingLines.Values.ToList());
            }
        }

        /// <summary>
        /// Decides which regions are connected and warns about gaps. It returns false when any
        /// region has no connection, when any split line joins regions not found connected, or when
        /// the regions form more than one group. Two regions count as connected only when their
        /// layer z ranges overlap, their shapes touch or overlap, and a split line joins them.
        /// </summary>
        private bool CheckRegionConnection(Dictionary<string, BoardRegion> regions, List<SplitLine> splitLines, List<IssueDescriptor> issues)
        {
            // With zero or one region there is nothing to connect, so no warning is raised.
            if (regions.Count < 2)
            {
                return true;
            }

            bool result = true;
            // Holds, for each processed region, the names it connects to; a later region reads an
            // earlier entry instead of repeating the test, which keeps the relation symmetric.
            Dictionary<string, HashSet<string>> regionConnections = new Dictionary<string, HashSet<string>>();
            // Caches outline points by region name, so each region's outline is computed at most
            // once.
            Dictionary<string, BoardPoint[]> regionOutlinePoints = new Dictionary<string, BoardPoint[]>();

            foreach (var region in regions)
            {
                string currentRegionName = region.Key;
                ComplexShape shape = region.Value.Shape;
                HashSet<string> connectedRegions = new HashSet<string>();

                if (!regionOutlinePoints.ContainsKey(currentRegionName))
                {
                    regionOutlinePoints[currentRegionName] = boardGeometryService.GetShapeOutlinePoints(shape.Shapes);
                }

                var currentRegionPoints = regionOutlinePoints[currentRegionName];

                foreach (var connectedRegion in regions)
                {
                    string regionName = connectedRegion.Key;

                    if (currentRegionName.Equals(regionName))
                        continue;

                    // The pair was already decided when the other region was processed, so that
                    // answer is reused.
                    if (regionConnections.TryGetValue(regionName, out var currentRegionConnections))
                    {
                        if (currentRegionConnections.Contains(currentRegionName))
                        {
                            connectedRegions.Add(regionName);
                        }

                        continue;
                    }

                    // Top and bottom are swapped when needed, so z1 and z3 are the upper bounds
                    // whatever order the values are stored in.
                    int z1 = region.Value.RegionLayerZTop;
                    int z2 = region.Value.RegionLayerZBottom;
                    if (z1 < z2)
                    {
                        MathUtilities.Swap(ref z1, ref z2);
                    }
                    int z3 = connectedRegion.Value.RegionLayerZTop;
                    int z4 = connectedRegion.Value.RegionLayerZBottom;
                    if (z3 < z4)
                    {
                        MathUtilities.Swap(ref z3, ref z4);
                    }

                    // Closed-interval overlap test on the two z ranges. Example: [0,10] and [8,20]
                    // give z1=10 inside [8,20], so they overlap; [0,5] and [6,9] fail all four
                    // tests and the pair is skipped. Ranges that only touch, such as [0,5] and
                    // [5,9], count as overlapping.
                    if ((z1 >= z4 && z1 <= z3)
                        || (z3 >= z2 && z3 <= z1)
                        || (z2 >= z4 && z2 <= z3)
                        || (z4 >= z2 && z4 <= z1))
                    {
                        ComplexShape connectedShape = connectedRegion.Value.Shape;

                        if (!regionOutlinePoints.ContainsKey(regionName))
                        {
                            regionOutlinePoints[regionName] = boardGeometryService.GetShapeOutlinePoints(connectedShape.Shapes);
                        }

                        var connectedRegionPoints = regionOutlinePoints[regionName];

                        // Shapes count as touching when an outline point of one lies inside the
                        // other, or when they share a point.
                        if (TopologyHelper.IsAnyPointInComplexShape(shape, connectedRegionPoints, false) ||
                            TopologyHelper.IsAnyPointInComplexShape(connectedShape, currentRegionPoints, false) ||
                            TopologyHelper.HasCommonPoints(shape, connectedShape, false))
                        {
                            var splitLineExists = splitLines.Where(x => (x.LeftRegionName == currentRegionName && x.RightRegionName == regionName) ||
                                                                        (x.LeftRegionName == regionName && x.RightRegionName == currentRegionName))
                                                            .Any();
                            // A split line in either orientation marks the pair as connected.
                            if (splitLineExists)
                            {
                                connectedRegions.Add(regionName);
                            }
                            else if (TopologyHelper.HasIntersections(shape, connectedShape, false))
                            {
                                // Touching regions without a split line raise a warning only when
                                // their shapes actually intersect; otherwise the pair is simply
                                // left unconnected.
                                string message = string.Format(LocalizedStrings.WarningMessageRegionHasNoSplitLineWithRegion01, currentRegionName, regionName);
                                issues.Add(new IssueDescriptor()
                                {
                                    Level = LogEntry.Status.Warning,
                                    Message = message,
                                    LogType = LogEntry.LogType.StackupRequirementsUnfulfilled,
                                    ObjectType = BoardObjectType.Region
                                });
                                this.errorHandlingService.LogWarning(message);
                            }
                        }
                    }
                }

                // Recorded even when empty, so later regions see this one as already decided.
                regionConnections.Add(currentRegionName, connectedRegions);

                // Each region with no connection raises its own warning.
                if (!connectedRegions.Any())
                {
                    string message = string.Format(LocalizedStrings.WarningMessageRegionHasNoConnections1, currentRegionName);
                    issues.Add(new IssueDescriptor()
                    {
                        Level = LogEntry.Status.Warning,
                        Message = message,
                        LogType = LogEntry.LogType.StackupRequirementsUnfulfilled,
                        ObjectType = BoardObjectType.Region
                    });
                    this.errorHandlingService.LogWarning(message);
                    result = false;
                }
            }

            // Every split line must match a pair found connected above, which also flags a split
            // line that names a region missing from the map. Only the left region's entry is
            // checked, which is enough because the relation is symmetric.
            foreach (var splitLine in splitLines)
            {
                if (!regionConnections.Any(x => x.Key == splitLine.LeftRegionName && x.Value.Any(v => v == splitLine.RightRegionName)))
                {
                    string message = string.Format(LocalizedStrings.WarningMessageRegionsWrongMarkedAsConnected, splitLine.LeftRegionName, splitLine.RightRegionName);
                    issues.Add(new IssueDescriptor()
                    {
                        Level = LogEntry.Status.Warning,
                        Message = message,
                        LogType = LogEntry.LogType.StackupRequirementsUnfulfilled,
                        ObjectType = BoardObjectType.Region
                    });
                    this.errorHandlingService.LogWarning(message);
                    result = false;
                }
            }

            // The group check runs only when no earlier warning was raised, so every region has at
            // least one connection at this point.
            if (result)
            {
                HashSet<string> regionsInGroup = new HashSet<string>();
                // Regions has at least two entries here, so regionConnections is not empty and
                // First is valid. Starting from any region is enough because connections are
                // symmetric.
                WalkRegions(regionConnections.First().Key, regionConnections, regionsInGroup);

                // Example: with four regions where A–B and C–D are joined, a walk starting at A
                // reaches two regions, so C and D are listed as disconnected.
                if (regionsInGroup.Count != regions.Count)
                {
                    var unconnected = regions.Where(r => !regionsInGroup.Contains(r.Key)).Select(k => k.Key);
                    string unconnectedRegions = string.Join(", ", unconnected);
                    string message = String.Format(LocalizedStrings.MessageBoardRegionsAreDisconnected0, unconnectedRegions);
                    issues.Add(new IssueDescriptor()
                    {
                        Level = LogEntry.Status.Warning,
                        Message = message,
                        LogType = LogEntry.LogType.StackupRequirementsUnfulfilled,
                        ObjectType = BoardObjectType.Region
                    });
                    this.errorHandlingService.LogWarning(message);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Depth-first walk that adds every region reachable from regionName to regionsInGroup; the
        /// visited check stops it from looping on cycles. Every name in a connection set is also a
        /// key of regionConnections, so the indexer lookup always finds it. Recursion depth can
        /// reach the number of regions.
        /// </summary>
        static void WalkRegions(string regionName, Dictionary<string, HashSet<string>> regionConnections, HashSet<string> regionsInGroup)
        {
            if (regionsInGroup.Contains(regionName))
                return;

            regionsInGroup.Add(regionName);

            foreach (string connectedRegion in regionConnections[regionName])
            {
                WalkRegions(connectedRegion, regionConnections, regionsInGroup);
            }
        }

        /// <summary>
        /// Converts the bending lines stored on one region into BendingLine objects keyed by their
        /// PCB object. Each keeps its fold index, radius and angle, plus the name of the assigned
        /// region when there is one.
        /// </summary>
        private Dictionary<IPCB_BendingLine, BendingLine> GetBendingLinesRF10(IPCB_BoardRegion pcbBoardRegion)
        {
            Dictionary<IPCB_BendingLine, BendingLine> regionBendingLines = new Dictionary<IPCB_BendingLine, BendingLine>();

            int bendingLinesCount = pcbBoardRegion.GetState_BendingLinesCount();

            for (int bendingLinePos = 0; bendingLinePos < bendingLinesCount; ++bendingLinePos)
            {
                IPCB_BendingLine pcbBendingLine = pcbBoardRegion.GetBendingLines(bendingLinePos);
                CoordPoint boardPoint1 = pcbBendingLine.GetState_FromPoint();
                CoordPoint boardPoint2 = pcbBendingLine.GetState_ToPoint();

                BendingLine bendingLine = new BendingLine(PcbToShapeFactory.ToBoardPoint(boardPoint1), PcbToShapeFactory.ToBoardPoint(boardPoint2))
                {
                    FoldIndex = pcbBendingLine.GetState_FoldIndex(),
                    Radius = pcbBendingLine.GetState_Radius(),
                    Angle = pcbBendingLine.GetState_Angle()
                };

                IPCB_BoardRegion assignedRegion = pcbBendingLine.GetState_BoardRegion();
                if (assignedRegion != null)
                {
                    bendingLine.AffectedRegions = new List<string>() { assignedRegion.GetState_Name() };
                }

                // Filter zero-length bending lines or duplicates
                if (!(bendingLine.StartPoint == bendingLine.EndPoint)
                    && !regionBendingLines.Any(b => b.Value.StartPoint.IsCloseTo(bendingLine.StartPoint, 20) || b.Value.EndPoint.IsCloseTo(bendingLine.EndPoint, 20)))
                {
                    // A line is dropped when its start lies within 20 of an earlier start, or its
                    // end lies within 20 of an earlier end, so the first line of such a pair is
                    // kept; a match at one end alone is enough.
                    regionBendingLines.Add(pcbBendingLine, bendingLine);
                    this.errorHandlingService.Logger.Debug(AdBoardUtil.FormatBoardLine("Found bending line {0} - {1}", bendingLine, this.board) + " on region '" + pcbBoardRegion.GetState_Name() + "'");
                }
            }

            return regionBendingLines;
        }
    }
}
