/*
 * Reads a PCB board for export and turns its bending lines, board regions, region depth ranges,
 * copper-body nets, outline and pad holes into the exporter's own board objects. Problems found
 * along the way are added to the caller's issue list and also logged through errorHandlingService.
 * Several methods walk the board's region primitives with an iterator filtered to region objects
 * and skip simple regions. CheckBoardRegionNames rejects empty or case-insensitively repeated
 * names, and AddBoardRegion throws on an empty name. Depth values come from GetMaxPcbRegionZRange,
 * whose range the caller turns into the maxPcbZ value AddBoardRegion passes on to
 * GetBoardRegionZRange. CollectHoles both reads and updates the shared designators map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using static Melnotro.Designer.Mechatronic.Contracts.LogEntry;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Platform.Properties;
using ClipperLib;
using PCB;
using TObjectSet = PCB.TObjectSet;

namespace Melnotro.Designer.Mechatronic.Platform;

partial class PcbExporter
{
    /// <summary>
    /// Builds one BendingLine per bending line on the board outline and records which of the given
    /// regions each one affects. Lines that are too short, affect no region, or repeat an accepted
    /// line are reported as warnings and left out of the result.
    /// </summary>
    private Dictionary<IPCB_BendingLine, BendingLine> GetBendingLinesRF20(List<IPCB_BoardRegion> boardRegions, List<IssueDescriptor> issues) 
    {
        IPCB_BoardOutline outline = board.GetState_BoardOutline();

        var result = new Dictionary<IPCB_BendingLine, BendingLine>();

        // With no regions, no line could have an affected region, so an empty map is returned
        // before any bending line is read.
        if (boardRegions == null || !boardRegions.Any())
        {
            return result;
        }

        for (int i = 0; i < outline.GetState_BendingLinesCount(); i++)
        {
            var pcbBendingLine = outline.GetState_BendingLine(i);

            CoordPoint fromPoint = pcbBendingLine.GetState_FromPoint();
            CoordPoint toPoint = pcbBendingLine.GetState_ToPoint();

            var bendingLine = new BendingLine(PcbToShapeFactory.ToBoardPoint(fromPoint), PcbToShapeFactory.ToBoardPoint(toPoint))
            {
                FoldIndex = pcbBendingLine.GetState_FoldIndex(),
                Radius = pcbBendingLine.GetState_Radius(),
                Angle = pcbBendingLine.GetState_Angle(),
                AffectedRegions = new List<string>(),
            };

            // A region name is added only once, so regions that share a name do not make the
            // affected list longer.
            foreach (var region in boardRegions) 
            {
                string name = region.GetState_Name();
                if (pcbBendingLine.IsAffectRegion(name) && !bendingLine.AffectedRegions.Contains(name)) 
                {
                    bendingLine.AffectedRegions.Add(name);
                }
            }

            // Start and end within tolerance 20 of each other mean a line of almost no length, so
            // it is reported and skipped before its regions are checked.
            if (bendingLine.StartPoint.IsCloseTo(bendingLine.EndPoint, 20))
            {
                var msg = AdBoardUtil.FormatBoardLine(LocalizedStrings.WarningBendingLineIsTooSmall01, bendingLine, board);

                issues.Add(new IssueDescriptor()
                {
                    Level = Status.Warning,
                    Message = msg,
                    LogType = LogType.FoundInvalidObject,
                    ObjectType = BoardObjectType.BendingLine,
                });

                errorHandlingService.LogWarning(msg);
                continue;
            }

            List<string> affectedRegions = bendingLine.AffectedRegions;
            if (!affectedRegions.Any())
            {
                var msg = AdBoardUtil.FormatBoardLine(LocalizedStrings.WarningFoundBendingLineWithoutAffectedRegions01, bendingLine, board);

                issues.Add(new IssueDescriptor()
                {
                    Level = Status.Warning,
                    Message = msg,
                    LogType = LogType.BendWithoutRegion,
                    ObjectType = BoardObjectType.BendingLine,
                });

                errorHandlingService.LogWarning(msg);
                continue;
            }

            // A candidate counts as a duplicate when its start is near an accepted line's start or
            // its end is near that line's end, and the two also share an affected region. Example:
            // accepted A starts at (0,0) on "R1", and B starts at (10,5) on "R1" and "R2", so B is
            // skipped. If B were only on "R2", it would be kept.
            var duplicatedLines = result.Where(
                b => b.Value.StartPoint.IsCloseTo(bendingLine.StartPoint, 20) || b.Value.EndPoint.IsCloseTo(bendingLine.EndPoint, 20));
            if (duplicatedLines.Any() && duplicatedLines.Any(b => b.Value.AffectedRegions.Any(r => affectedRegions.Contains(r))))
            {
                var duplicatedMsg = AdBoardUtil.FormatBoardLine(LocalizedStrings.WarningFoundDuplicatedBendingLine01, bendingLine, board);

                issues.Add(new IssueDescriptor()
                {
                    Level = Status.Warning,
                    Message = duplicatedMsg,
                    LogType = LogType.FoundDuplicatedObject,
                    ObjectType = BoardObjectType.BendingLine,
                });

                errorHandlingService.LogWarning(duplicatedMsg);
                continue;
            }

            // Only lines that pass all three checks reach the result, keyed by the board's own
            // bending-line object.
            result.Add(pcbBendingLine, bendingLine);

            // AffectedRegions cannot be empty here, because empty lists were skipped above; only
            // the first region is named in the log.
            errorHandlingService.Logger.Debug(AdBoardUtil.FormatBoardLine("Found bending line {0} - {1}", bendingLine, board) + " on region '" +  bendingLine.AffectedRegions.First() + "'");
        }

        return result;
    }

    /// <summary>
    /// Returns true only when every non-simple region outside components has a name and no two
    /// names match when case is ignored. Each failure adds a Notification issue and logs an error.
    /// </summary>
    private bool CheckBoardRegionNames(List<IssueDescriptor> issues)
    {
        var regions = new List<IPCB_BoardRegion>();

        IPCB_BoardIterator iter = board.BoardIterator_Create();
        iter.SetState_FilterAll();
        iter.AddFilter_ObjectSet(new TObjectSet(TObjectId.eRegionObject));
        IPCB_Primitive primitive = iter.FirstPCBObject();

        while (primitive != null)
        {
            if (primitive is IPCB_BoardRegion region && !region.IsSimpleRegion() && !region.GetState_InComponent())
            {
                regions.Add(region);
            }
            primitive = iter.NextPCBObject();
        }

        // Unnamed regions are reported as one total count, and the method returns before any
        // duplicate check.
        int unnamedZoneCount = regions.Where(x => string.IsNullOrEmpty(x.GetState_Name())).Count();
        if (unnamedZoneCount > 0)
        {
            string errorMessage = string.Format(LocalizedStrings.MessageNameWasNotDefinedForRegion, unnamedZoneCount);
            issues.Add(new()
            {
                Level = Status.Notification,
                Message = errorMessage,
                LogType = LogType.PreflightStepWarning,
                ObjectType = BoardObjectType.Zone
            });

            errorHandlingService.LogError(errorMessage + Environment.NewLine);
            return false;
        }

        if (regions.Count > 1)
        {
            // Names are compared in lower case, so "Rigid" and "RIGID" land in the same group.
            IEnumerable<IGrouping<string, IPCB_BoardRegion>> g = regions
                .GroupBy(x => x.GetState_Name().ToLower())
                .Where(x => x.Count() > 1);

            if (g.Any())
            {
                foreach (var e in g)
                {
                    // Each group holds at least two regions, so both regionss[0] and regionss[1]
                    // exist.
                    List<IPCB_BoardRegion> regionss = e.OrderByDescending(r => r.GetState_Area()).ToList();
                    // When the largest same-named region is more than 500 times the area of the
                    // next one, the smaller ones are reported as overlapping pieces rather than as
                    // a name clash. Example: areas 1,000,000 and 1,500 give a ratio of about 666,
                    // so it is an overlap; areas 1,000,000 and 10,000 give 100, so it is a
                    // duplicate name.
                    if (regionss[0].GetState_Area() / regionss[1].GetState_Area() > 500)
                    {
                        string overlaps = "";
                        foreach (IPCB_BoardRegion region in regionss.Skip(1))
                        {
                            // The lower-left and upper-right corners of the bounding rectangle are
                            // turned into unit text to mark where each smaller piece lies.
                            BoardPoint a = new BoardPoint(region.BoundingRectangle().Left, region.BoundingRectangle().Bottom, 0);
                            BoardPoint b = new BoardPoint(region.BoundingRectangle().Right, region.BoundingRectangle().Top, 0);
                            List<string> overlapStr = AdBoardUtil.GetUnitRepresentationPoints(new List<BoardPoint>() { a, b }, board);
                            overlaps += $"{overlapStr[0]} - {overlapStr[1]} {Environment.NewLine}";
                        }
                        string errorMessageOverLap = string.Format($"The region's '{e.Key}' boundaries are overlapping the neighbor regions inaccurate way in areas {Environment.NewLine}{overlaps}Please correct region boundaries to avoid inaccuracy and try again.");
                        issues.Add(new()
                        {
                            Level = Status.Notification,
                            Message = errorMessageOverLap,
                            LogType = LogType.PreflightStepWarning,
                            ObjectType = BoardObjectType.Zone
                        });

                        errorHandlingService.LogError(errorMessageOverLap + Environment.NewLine);
                    }
                    else
                    {
                        string errorMessage = string.Format(LocalizedStrings.MessageDuplicatedRegionNamesFound, e.Key);
                        issues.Add(new()
                        {
                            Level = Status.Notification,
                            Message = errorMessage,
                            LogType = LogType.PreflightStepWarning,
                            ObjectType = BoardObjectType.Zone
                        });

                        errorHandlingService.LogError(errorMessage + Environment.NewLine);
                    }
                }
                // Every duplicate group is reported before the check fails as a whole.
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Adds the region to the map under its name and returns true. It returns false on a null
    /// region, an existing name, a missing shape or a missing inner point, and throws on an empty
    /// name.
    /// </summary>
    private bool AddBoardRegion(Dictionary<string, BoardRegion> regions, IPCB_BoardRegion region, BoardPoint? innerPoint, int maxPcbZ, List<SplitLine> splitLines, List<IssueDescriptor> issues)
    {
        if (region == null)
        {
            errorHandlingService.Logger.Error("Region parameter is null for AddBoardRegion()");
            return false;
        }

        string regionName = region.GetState_Name();
        if (string.IsNullOrEmpty(regionName))
        {
            throw new InformationMessageException(LocalizedStrings.CheckBoardRegionNamesTryAgain);
        }

        // The first region stored under a name wins; a later one with the same name is not added,
        // and the caller sees false.
        if (regions.ContainsKey(regionName))
        {
            return false;
        }

        Tuple<int, int> regionZRange = GetBoardRegionZRange(region, maxPcbZ, splitLines);
        IPCB_LayerStack layerStack = region.GetState_LayerStack();
        // A missing layer stack is only logged, and the region is then treated as not flex.
        bool isFlexRegion = layerStack?.GetState_IsFlex() ?? false;

        if (layerStack == null)
        {
            errorHandlingService.Logger.Warn("Region '" + region.GetState_Name() + "' has no layer stack");
        }

        ComplexShape geometricShape = null;
        // The geometric shape is built only in rigid-flex 2 mode with its setting on. Only there
        // can a missing inner point be computed from that shape.
        if (board.IsRigidFlex2Mode() && AdBoardUtil.IsRigidFlex2ModeSettingOn())
        {
            geometricShape = PcbToShapeFactory.GetGeometricShape(region);
            if (geometricShape == null)
            {
                errorHandlingService.Logger.Error("Geometric shape for region '" + region.GetState_Name() + "' is null, see AddBoardRegion()");
                return false;
            }

            if (innerPoint == null)
            {
                // When no inner point is found, an issue is reported and the origin is used
                // instead, so the region is still added.
                var inner = new Contours(geometricShape).GetInnerPoint(10000d);
                if (inner == null)
                {
                    string msg = string.Format(LocalizedStrings.MessageCannotCalculateInnerPointForRegion0, region.GetState_Name());
                    issues.Add(new IssueDescriptor()
                    {
                        Level = Status.Notification,
                        Message = msg,
                        LogType = LogType.PreflightStepWarning,
                        ObjectType = BoardObjectType.Region,
                    });
                    errorHandlingService.LogError(msg);
                    innerPoint = new BoardPoint(0, 0, 0);
                }
                else
                {
                    // The computed coordinates are cut down to integers.
                    innerPoint = new BoardPoint((int)inner.Value.X, (int)inner.Value.Y, 0);
                }
            }
        }
        else 
            if (innerPoint == null)
            {
                errorHandlingService.Logger.Error("innerPoint parameter is null for AddBoardRegion()");
                return false;
            }

        var layers = AdBoardUtil.GetLayers(region).ToList();
        var regionToAddToBoard = new BoardRegion()
        {
            Name = region.GetState_Name(),
            InternalPoint = innerPoint.Value,
            RegionLayerZTop = regionZRange.Item1,
            RegionLayerZBottom = regionZRange.Item2,
            IsFlex = isFlexRegion,
            IsLocked3d = region.GetState_Locked3D(),
            Color = isFlexRegion ? 173817u : 3307556u,
            Shape = geometricShape,
            Layers = layers,
        };

        if (!regions.TryGetValue(regionName, out _))
        {
            regions.Add(regionName, regionToAddToBoard);
        }

        errorHandlingService.Logger.Debug("Found board region '" + regionToAddToBoard.Name + "'");
        return true;
    }
    
    /// <summary>
    /// Measures the region's layer-stack range down from maxPcbZ and returns the larger value
    /// first. Example: maxPcbZ 1000 and stack range (200, 800) give 800 and 200, so the result is
    /// (800, 200).
    /// </summary>
    private Tuple<int,int> GetBoardRegionZRange(IPCB_BoardRegion pcbBoardRegion, int maxPcbZ, List<SplitLine> splitLines)
    {
        var layerStackZRange = pcbBoardRegion.GetPcbLayerStackZRange(board, splitLines);

        var regionLayerZRangeTop = maxPcbZ - layerStackZRange.Item1;
        var regionLayerZRangeBottom = maxPcbZ - layerStackZRange.Item2;
        if (regionLayerZRangeTop >= regionLayerZRangeBottom)
        {
            return new Tuple<int, int>(regionLayerZRangeTop, regionLayerZRangeBottom);
        }

        return new Tuple<int, int>(regionLayerZRangeBottom, regionLayerZRangeTop);
    }

    /// <summary>
    /// Returns the smallest first value and the largest second value across all non-simple regions,
    /// including regions inside components. Example: (100,900) and (50,700) give (50,900). With no
    /// such region the result is (0,0).
    /// </summary>
    private Tuple<int, int> GetMaxPcbRegionZRange(List<SplitLine> splitLines)
    {
        int topZ = int.MaxValue;
        int bottomZ = int.MinValue;

        IPCB_BoardIterator iter = board.BoardIterator_Create();
        iter.SetState_FilterAll();
        iter.AddFilter_ObjectSet(new TObjectSet(TObjectId.eRegionObject));
        IPCB_Primitive primitive = iter.FirstPCBObject();

        while (primitive != null)
        {
            if (primitive is IPCB_BoardRegion region && !region.IsSimpleRegion())
            {
                Tuple<int, int> range = region.GetPcbLayerStackZRange(board, splitLines);
                if (topZ > range.Item1)
                {
                    topZ = range.Item1;
                }
                if (bottomZ < range.Item2)
                {
                    bottomZ = range.Item2;
                }
                // The logged values are the running extremes so far, not this region's own range.
                errorHandlingService.Logger.Debug($"For region {region.GetState_Name()} ZRange is {topZ} (topZ) {bottomZ} (bottomZ).");
            }

            primitive = iter.NextPCBObject();
        }

        if (topZ == int.MaxValue || bottomZ == int.MinValue)
        {
            return new Tuple<int, int>(0, 0);
        }

        return new Tuple<int, int>(topZ, bottomZ);
    }

    /// <summary>
    /// Returns true at the first non-simple, non-component region for which AdBoardUtil reports
    /// disabled layers; it stops there without checking later regions.
    /// </summary>
    public bool CheckBoardForDisableLayers(List<SplitLine> splitLines)
    {
        IPCB_BoardIterator iter = board.BoardIterator_Create();
        iter.SetState_FilterAll();
        iter.AddFilter_ObjectSet(new TObjectSet(TObjectId.eRegionObject));
        IPCB_Primitive primitive = iter.FirstPCBObject();

        while (primitive != null)
        {
            if (primitive is IPCB_BoardRegion region &&
                !region.IsSimpleRegion() &&
                !region.GetState_InComponent() &&
                AdBoardUtil.CheckRegionForDisableLayers(region, region.GetState_LayerStack(), board, splitLines))
            {
                return true;
            }

            primitive = iter.NextPCBObject();
        }

        return false;
    }

    /// <summary>
    /// Makes one BoardNet per distinct net name among the copper bodies. Bodies without a net are
    /// skipped, and a null list gives an empty map.
    /// </summary>
    private Dictionary<string, BoardNet> CollectBoardNets(List<IPCB_CopperBody> copperBodies)
    {
        // The using declaration keeps the scope logger alive until the method returns.
        using var _ = new ScopesLogger(errorHandlingService);

        var nets = new Dictionary<string, BoardNet>();

        if (copperBodies != null)
        {
            foreach (var copperBody in copperBodies)
            {
                var pcbNet = copperBody.GetState_Net();
                if (pcbNet != null)
                {                    
                    var netName = pcbNet.GetState_Name();
                    if (!nets.ContainsKey(netName))
                    {
                        nets.Add(pcbNet.GetState_Name(), new BoardNet(netName, "", pcbNet.GetState_Color()));
                    }
                }
            }
        }

        return nets;
    }

    private ComplexShape GetBoardOutline()
    {
        IPCB_BoardOutline boardOutline = board.GetState_BoardOutline();
        // A region-shape outline is used only if it has at least one edge; otherwise the outline
        // is cast to a polygon, which throws InvalidCastException if it is not one.
        if (boardOutline is IPCB_RegionShape2 region2 && region2.GetState_EdgeCount() > 0)
        {
            return PcbToShapeFactory.GetGeometricShape(region2);
        }
        return PcbToShapeFactory.GetGeometricShape((IPCB_Polygon)boardOutline);
    }

    /// <summary>
    /// Turns each pad into a hole through GetHole. Holes on denied components are set aside, and a
    /// pad that throws is reported and skipped, so the rest still load. Afterwards, duplicate
    /// identifiers are renumbered, and collected post holes get unique designators.
    /// </summary>
    private List<BoardHole> CollectHoles(IEnumerable<IPCB_Primitive> pads, List<string> deniedComponentsDesignators, List<IssueDescriptor> issues)
    {
        using var _ = new ScopesLogger(errorHandlingService);

        // [{hole identifier, {hole1, hole2}}]
        var postHoles = new Dictionary<string, List<BoardHole>>();
        // GetHole fills this map and postHoles; only their counts and contents are read after the
        // loop.
        var duplicateHoles = new Dictionary<BoardHole, bool>();
        var holes = new List<BoardHole>();
        int onePromillCount = 0;

        var holesToRemove = new List<BoardHole>();
        foreach (IPCB_Pad pad in pads)
        {
            try
            {
                BoardHole currentBoardHole = GetHole(pad, designators, postHoles, duplicateHoles, issues);
                if (currentBoardHole != null)
                {
                    _.Debug("Found hole " + currentBoardHole.Designator);
                    if (!string.IsNullOrEmpty(currentBoardHole.AssociatedComponentDesignator) && deniedComponentsDesignators.Contains(currentBoardHole.AssociatedComponentDesignator))
                    {
                        holesToRemove.Add(currentBoardHole);
                    }
                    else
                    {
                        holes.Add(currentBoardHole);
                    }
                }
                // The counter stops rising at 1000, so progress is updated at counts 0, 100, up to
                // 900, which is at most ten times however many pads there are.
                if (onePromillCount < 1000)
                {
                    if (onePromillCount++ % 100 == 0)
                    {
                        progressUtil.Update(true);
                    }
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format(LocalizedStrings.Unable_export_pad_as_hole, pad.GetState_Identifier(), ex.Message);

                issues.Add(new IssueDescriptor()
                {
                    Level = Status.Notification,
                    Message = msg,
                    LogType = LogType.PreflightStepWarning,
                    ObjectType = BoardObjectType.VirtualPad,
                });
                errorHandlingService.LogError(msg, ex);
            }
        }

        // A denied-component hole is still kept when no kept hole lies within 20 of it. Because
        // kept ones join holes, a second denied hole at the same spot is dropped.
        foreach (var hole in holesToRemove)
        {
            if (!holes.Any(h => h.Location.IsCloseTo(hole.Location, 20)))
            {
                holes.Add(hole);
            }
        }

        if (duplicateHoles.Count > 0)
        {
            string warningMsg = "Duplicate hole identifiers found. Design needs to be updated before the operation.";
            issues.Add(new IssueDescriptor()
            {
                Level = Status.Warning,
                Message = warningMsg,
                LogType = LogType.NonUniqueID,
                ObjectType = BoardObjectType.VirtualPad,
            });

            errorHandlingService.LogWarning(warningMsg);

            // Identifiers are renumbered only after every pad has been seen, so all duplicates are
            // known first.
            UpdateUniqueID(designators, duplicateHoles);
        }

        if (postHoles.Count > 0)
        {
            foreach (List<BoardHole> holeList in postHoles.Values)
            {
                foreach (BoardHole hole in holeList)
                {
                    // The unique ID is added as a suffix, for example "H1" with UniqueID 3 becomes
                    // "H1_3". The new designator is then registered in designators.
                    hole.Designator = hole.Designator + "_" + hole.UniqueID;
                    _.Debug("Updating hole designator to " + hole.Designator);
                    designators.Add(hole.Designator, hole);
                }
            }
        }

        return holes;
    }
}
