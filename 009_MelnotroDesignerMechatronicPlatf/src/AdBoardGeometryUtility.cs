/*
 * Converts the designer's geometric shapes into PCB region contours and checks board geometry for
 * problems. GetPolySegmentsFromShape flattens a shape into poly segments. SetRegionSegments writes
 * those segments into a region, and MakeContourForShape passes the region through the PCB server's
 * contour maker. The outline, region, cutout and area checks all go through IsShapeValid; each
 * caller then logs an SVG dump of any failing shape at debug level. Every validator adds
 * IssueDescriptor entries to a list the caller supplies and returns false when it finds a problem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Platform.Interfaces;
using Melnotro.Designer.Mechatronic.Platform.Properties;
using PCB;

namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// Contains functions for creation PCB objects and making geometry validations.
    /// </summary>
    internal static class AdBoardGeometryUtility
    {
        /// <summary>
        /// Serves as the issue id and the SVG dump id for the board outline, which has no
        /// designator of its own.
        /// </summary>
        private const string BoardOulineObjectID = "BoardOutlineContour";

        /// <summary>
        /// Sets the segment count first, then writes each segment at its array index, so the region
        /// ends up with exactly the given segments in their given order. Pass false for
        /// updateContourFromShape to skip the UpdateContourFromShape call.
        /// </summary>
        public static void SetRegionSegments(IPCB_RegionShape regionShape, PolySegment[] segments, bool updateContourFromShape = true)
        {
            regionShape.SetState_ShapeSegmentCount(segments.Length);
            var i = 0;
            foreach (var segment in segments)
            {
                regionShape.SetState_ShapeSegment(i, segment);
                i++;
            }
            if (updateContourFromShape)
            {
                regionShape.UpdateContourFromShape(false);
            }
        }

        /// <summary>
        /// Builds a region without undo and fills it with the shape's segments. It runs the contour
        /// maker on that region with argument 0 and no layer, then returns contour 0 of the
        /// resulting polygon. If the polygon holds more than one contour, only the first one is
        /// returned.
        /// </summary>
        public static IPCB_Contour MakeContourForShape(GeometricShape shape)
        {
            var region = (IPCB_Region)IPCB_ServerInterfaceHelper.PCBObjectFactory(GlobalVars.PCBServer, TObjectId.eRegionObject, TDimensionKind.eNoDimension, TObjectCreationMode.eObjectCreationMode_WithoutUndo);
            var segments = GetPolySegmentsFromShape(shape);
            SetRegionSegments(region as IPCB_RegionShape, segments);
            var contour = IPCB_ContourMakerHelper.MakeContour(IPCB_ServerInterfaceHelper.PCBContourMaker(GlobalVars.PCBServer), region,0, TV6_Layer.eNoLayer);
            return IPCB_GeometricPolygonHelper.GetState_Contour(contour, 0);
        }

        private static PolySegment[] GetPolySegmentsFromShape(GeometricShape shape)
        {
            // A shape that is not complex is wrapped in a one-element ComplexShape, so the loop
            // below handles both cases the same way. An inner shape whose type has no case in the
            // switch, including a nested complex shape, adds no segments.
            var complexShape = shape.ShapeType == GeometricShapeType.Complex ? (ComplexShape)shape : new ComplexShape { Shapes = new[] { shape } };

            var polySegments = new List<PolySegment>();
            for (int i = 0, n = complexShape.Shapes.Length; i < n; i++)
            {
                var currentShape = complexShape.Shapes[i];

                switch (currentShape.ShapeType)
                {
                    // Every polyline point becomes a line vertex. Points from consecutive inner
                    // shapes are appended in order, so together they form one segment sequence.
                    case GeometricShapeType.Polyline:
                        var l = (PolylineShape)currentShape;
                        for (int j = 0, m = l.Points.Length; j < m; j++)
                        {
                            var p = l.Points[j];
                            polySegments.Add(new PolySegment
                            {
                                Kind = TPolySegmentType.ePolySegmentLine,
                                Vx = p.X,
                                Vy = p.Y
                            });
                        }
                        break;
                    case GeometricShapeType.Arc:
                        var arc = (ArcShape)currentShape;
                        var startAngle = arc.StartAngle;
                        var endAngle = arc.EndAngle;
                        double startX = 0, startY = 0, endX = 0, endY = 0, includedAngle = 0;
                        // Computes the arc's start and end coordinates from its center, radius and
                        // unswapped angles. Only the start coordinates are used below.
                        MathUtilities.ArcFromCenterRadiusTwoAnglesToStartEndIncludedAngle(arc.Center.X, arc.Center.Y, arc.Radius, startAngle, endAngle,
                                                                                          false,
                                                                                          out startX, out startY, out endX, out endY, out includedAngle);
                        // The cast to int truncates toward zero. For example, a computed 1234.7
                        // becomes 1234 and -5.9 becomes -5.
                        var endPoint = new BoardPoint((int) startX, (int) startY, 0);
                        // A clockwise arc keeps its angles in swapped order. For example, start 0
                        // and end 90 are stored as Angle1 = 90 and Angle2 = 0. The vertex was
                        // computed before this swap, so it still sits at the original start angle.
                        if (arc.Clockwise)
                        {
                            startAngle = arc.EndAngle;
                            endAngle = arc.StartAngle;
                            
                        }
                        polySegments.Add(new PolySegment
                        {
                            Kind = TPolySegmentType.ePolySegmentArc,
                            Cx = arc.Center.X,
                            Cy = arc.Center.Y,
                            Vx = endPoint.X,
                            Vy = endPoint.Y,
                            Angle1 = startAngle,
                            Angle2 = endAngle,
                            Radius = arc.Radius
                        });
                        break;
                    case GeometricShapeType.Circle:
                        var circle = (CircleShape)currentShape;
                        // A circle is stored as one arc from 0 to 360 degrees with radius equal to
                        // half the diameter. Vx and Vy are not assigned here.
                        polySegments.Add(new PolySegment
                        {
                            Kind = TPolySegmentType.ePolySegmentArc,
                            Cx = circle.Center.X,
                            Cy = circle.Center.Y,
                            Angle1 = 0D,
                            Angle2 = 360D,
                            Radius = circle.Diameter / 2
                        });
                        break;

                }
            }
            return polySegments.ToArray();
        }
        #region Board's Geometry validation

        /// <summary>
        /// Verifies the given shape for errors like self-intersections. The <paramref name="type"/> argument is used
        /// to indicate the type of the object that corresponds to the given shape.
        /// </summary>
        private static bool IsShapeValid(string id, BoardObjectType type, GeometricShape shape, IMeasurementUnitsService measurementUnitsService,
                                         List<IssueDescriptor> errors, string name = "", IPCBBoardAggregation boardAggregation = null)
        {
            List<BoardPoint> anglesCuttersPositions;
            // All four checks run even when an earlier one fails, so one call reports every kind
            // of problem at once.
            bool hasWrongAngle = shape.ShapeIncludesInvalidAngles(measurementUnitsService, out anglesCuttersPositions);
            List<BoardPoint> selfIntersectionsPositions;
            var lines = TopologyHelper.ExtractLines(shape, true);
            bool hasSelfIntesections = lines.HasSelfIntersections(out selfIntersectionsPositions);
            List<BoardPoint> linesIntersections;
            bool hasIntersectionLines = lines.HasOverlappingLines(out linesIntersections);

            List<PolylineShape> microlineSegments;
            bool hasMicrolineSegments = shape.HasMicrosegments(out microlineSegments);
            // Combines the angle, self-intersection and overlap positions into one list. Union
            // drops positions that repeat under BoardPoint equality. Microsegment positions are
            // kept separate because they are reported in their own message.
            var errorPositions = selfIntersectionsPositions.Union(anglesCuttersPositions).Union(linesIntersections).ToList();

            if (hasWrongAngle || hasSelfIntesections || hasIntersectionLines)
            {
                // An empty name selects the board-wide message. A named object (region, cutout,
                // room or keepout) selects the object message.
                var msg = String.IsNullOrEmpty(name) ? LocalizedStrings.MessageBoardHasSelfIntersection : LocalizedStrings.MessageBoardObjectHasSelfIntersections;
                errors.Add(new IssueDescriptor(id, type, LogEntry.LogType.Error, LogEntry.Status.Problem, 
                    AdBoardUtil.MakeShapeErrorsValidationMesssage(msg, errorPositions, name, boardAggregation)));
            }

            if (hasMicrolineSegments)
            {
                var msg = String.IsNullOrEmpty(name) ? LocalizedStrings.MessageBoardoutlineHasMicrosegments : LocalizedStrings.MessageBoardObjectHasMicrosegments;
                // Microsegments are logged only as a warning, and each one is located by its first
                // point.
                errors.Add(new IssueDescriptor(id, type, LogEntry.LogType.Warning, LogEntry.Status.Problem, AdBoardUtil.MakeShapeErrorsValidationMesssage(msg, microlineSegments.Select(p => p.Points.First()).ToList(), name, boardAggregation)));
            }

            // The method still returns false when microsegments are the only finding, even though
            // they were logged only as a warning.
            return !(hasWrongAngle || hasSelfIntesections || hasMicrolineSegments || hasIntersectionLines);
        }

        /// <summary>
        /// Verifies board's outline for issues like self-intersections.
        /// </summary>
        public static bool IsBoardContourValid(IDesignData design, IBoardGeometryService boardGeometryService, IMeasurementUnitsService measurementUnitsService, IErrorHandlingService errorHandlingService, List<IssueDescriptor> errors, IPCBBoardAggregation boardAggregation = null)
        {
            var boardShapes = design.BoardOutline.Shapes;
            // The outline's shapes are checked together as one complex shape. No name is passed,
            // so the board-wide messages are used.
            var complexBoardShape = new ComplexShape{ Shapes = boardShapes } ;
            var isBoardOutlineValid = IsShapeValid(BoardOulineObjectID, BoardObjectType.BoardOutline, complexBoardShape, measurementUnitsService, errors, boardAggregation: boardAggregation);
            if (!isBoardOutlineValid)
            {
                errorHandlingService.Logger.Debug(complexBoardShape.GetShapeSVGContent(design, boardGeometryService, BoardOulineObjectID, measurementUnitsService));
            }
            return isBoardOutlineValid;
        }

        public static bool AreBoardRegionsValid(IDesignData boardData, IBoardGeometryService boardGeometryService, List<IssueDescriptor> errors, IMeasurementUnitsService measurementUnitsService, IErrorHandlingService errorHandlingService, IPCBBoardAggregation boardAggregation = null)
        {
            // Every region is checked, with no early exit. The &= keeps the result false once any
            // region fails, so all issues are collected in a single pass.
            bool isValid = true;
            foreach (var boardRegion in boardData.BoardRegions)
            {
                // The dictionary key serves as both the issue id and part of the display name.
                var isEachRegionValid = IsShapeValid(boardRegion.Key, BoardObjectType.Region, boardRegion.Value.Shape, measurementUnitsService, errors, $"{LocalizedStrings.BoardRegion} '{boardRegion.Key}'", boardAggregation);
                isValid &= isEachRegionValid;
                if (!isEachRegionValid)
                {
                    errorHandlingService.Logger.Debug(boardRegion.Value.Shape.GetShapeSVGContent(boardData, boardGeometryService, boardRegion.Key, measurementUnitsService));
                }
            }
            return isValid;
        }

        /// <summary>
        /// Verifies all board's cutouts with <see cref="IsShapeValid"/>.
        /// </summary>
        public static bool AreCutoutsValid(IDesignData boardData, IBoardGeometryService boardGeometryService, List<IssueDescriptor> errors, IMeasurementUnitsService measurementUnitsService, IErrorHandlingService errorHandlingService, IPCBBoardAggregation boardAggregation = null)
        {
            bool isValid = true;
            // Like the region check, this one checks every cutout and keeps the result false after
            // the first failure. The cutout designator serves as the issue id.
            foreach (var boardCutout in boardData.Cutouts)
            {
                var isEachCutoutValid = IsShapeValid(boardCutout.Designator, BoardObjectType.Cutout, boardCutout.Shape, measurementUnitsService, errors, $"{LocalizedStrings.cutout} {boardCutout.Designator}", boardAggregation);
                isValid &= isEachCutoutValid;
                if (!isEachCutoutValid)
                {
                    errorHandlingService.Logger.Debug(boardCutout.Shape.GetShapeSVGContent(boardData, boardGeometryService, boardCutout.Designator, measurementUnitsService));
                }

            }
            return isValid;
        }

        public static bool AreViasValid(IDesignData boardData, List<IssueDescriptor> warnings, IPCBBoardAggregation boardAggregation = null)
        {
            var viaOverlaps = new List<BoardPoint>();
            // Groups vias by their start and end layer names. The tuple compares by value, so only
            // vias with the same stackup are compared with each other.
            var skippedVias = boardData.Vias.GroupBy(v => new Tuple<string, string>(v.StartLayerName, v.EndLayerName))
                                       .Select(v => v.ToList()).ToList();
            foreach (var viasWithSameStackup in skippedVias)
            {
                // Compares each unordered pair in a group once, which takes n(n-1)/2 comparisons
                // for n vias.
                for (var i = 0; i < viasWithSameStackup.Count() - 1; i++)
                {
                    for (var j = i + 1; j < viasWithSameStackup.Count(); j++)
                    {
                        var via1 = viasWithSameStackup[i];
                        var via2 = viasWithSameStackup[j];
                        var distance = MathUtilities.GetDistanceBetweenPoints(via1.Location.X, via1.Location.Y, via2.Location.X, via2.Location.Y);
                        // Two vias overlap when the distance between their centers is at most the
                        // sum of their hole radii. For example, holes of 300 and 500 give a limit
                        // of 400, so centers exactly 400 apart still count as overlapping. A via
                        // that overlaps several others is added once for each pair.
                        var minDistanceBetweenVias = (via1.HoleDiameter + via2.HoleDiameter) / 2;
                        if (distance <= minDistanceBetweenVias)
                        {
                            viaOverlaps.Add(via1.Location);
                            viaOverlaps.Add(via2.Location);
                        }
                    }
                }
            }
            if (viaOverlaps.Any())
            {
                // All overlaps go into one descriptor logged as Info/NoProblem, yet the method
                // still returns false.
                warnings.Add(new IssueDescriptor(BoardObjectType.BoardVia.ToString(), BoardObjectType.BoardVia, LogEntry.LogType.Info, LogEntry.Status.NoProblem, AdBoardUtil.MakeShapeErrorsValidationMesssage(LocalizedStrings.MessageViasAreIntersected, viaOverlaps, boardAggregation: boardAggregation)));
            }

            return !viaOverlaps.Any();
        }

        /// <summary>
        /// Verifies all board areas with <see cref="IsShapeValid"/>, 
        /// and if there are any non-keepout areas with the same unique id.
        /// </summary>
        public static bool AreBoardAreasValid(IDesignData boardData, IBoardGeometryService boardGeometryService, List<IssueDescriptor> errors, IMeasurementUnitsService measurementUnitsService, IErrorHandlingService errorHandlingService, IPCBBoardAggregation boardAggregation = null)
        {
            bool isValid = true;
            foreach (var boardArea in boardData.BoardAreas)
            {
                // The display name is keepout for restriction areas and room for all others.
                var name = boardArea.IsRestriction ? LocalizedStrings.keepout : LocalizedStrings.room;                
                var designator = boardArea.Designator;
                var isEachBoardAreaValid = IsShapeValid(designator, BoardObjectType.BoardArea, boardArea.Shape, measurementUnitsService, errors, $"{name} {designator}", boardAggregation);
                isValid &= isEachBoardAreaValid;
                if (!isEachBoardAreaValid)
                {
                    errorHandlingService.Logger.Debug(boardArea.Shape.GetShapeSVGContent(boardData, boardGeometryService, boardArea.Designator, measurementUnitsService));
                }
            }

            // Only non-restriction areas must have unique ids. Keepouts may share an id.
            var ids = boardData.BoardAreas.Where(ba => !ba.IsRestriction).Select(x => x.UniqueID);
            // Keeps each id that appears more than once, listed once. For example, ids A, B, A
            // give {A}. Counting over the sequence for every id takes quadratic time.
            var nonUniqueIds = ids.Where(x => ids.Count(c => c == x) > 1).Distinct();
            if (nonUniqueIds.Any())
            {
                isValid = false;
                // Lists the designators of every area whose id is duplicated, including keepouts
                // that share that id. The first designator becomes the issue id, and the message
                // lists all of them.
                var firstBoardObjectDesignatorWithNotUniqueId = boardData.BoardAreas.Where(x => nonUniqueIds.Contains(x.UniqueID)).Select(c => c.Designator);
                errors.Add(new IssueDescriptor(firstBoardObjectDesignatorWithNotUniqueId.FirstOrDefault(), BoardObjectType.BoardArea, LogEntry.LogType.Fatal, LogEntry.Status.Problem,
                    string.Format(LocalizedStrings.MessageBoardAreasMustHaveUniqueIds, string.Join(", ", nonUniqueIds), string.Join(", ", firstBoardObjectDesignatorWithNotUniqueId))));
            }

            return isValid;
        }

        public static bool ValidateBendingEndPoints(IDesignData design, List<IssueDescriptor> warnings, RT_PCB.IPCB_Board pcbboard)
        {
            // Maximum distance, in the same units as PointDistanceToLine, allowed between a
            // bending-line end and the outline.
            const int marginError10um = 10000;
            bool isValid = true;
            // A null or empty collection of bending lines passes the check with no issues.
            if (design.BoardBendingLines != null && design.BoardBendingLines.Count() > 0)
            {
                // Collects the outline as line segments so each bending-line end can be measured
                // against every edge.
                var boardBoundaries = design.BoardOutline.Shapes.SelectMany(shape => TopologyHelper.ExtractLines(shape, false)).ToList();
                foreach (var bendingLine in design.BoardBendingLines)
                {
                    var start = bendingLine.StartPoint;
                    var end = bendingLine.EndPoint;
                    // Both ends must lie within the margin of some outline line, not necessarily
                    // the same one. The distance is cast to int before the comparison, so 10000.9
                    // truncates to 10000 and passes.
                    if (!(boardBoundaries.Any(x => (int)start.PointDistanceToLine(x) <= marginError10um) && boardBoundaries.Any(x => (int)end.PointDistanceToLine(x) <= marginError10um)))
                    {
                        string msg = AdBoardUtil.FormatBoardLine(Melnotro.Designer.Mechatronic.Platform.Properties.LocalizedStrings.MessageBendingLineEndsAreWrong, bendingLine , pcbboard);
                        // Each bad line gets its own Info/NoProblem entry, while the method result
                        // becomes false.
                        warnings.Add(new IssueDescriptor(BoardObjectType.BendingLine.ToString(), BoardObjectType.BendingLine, LogEntry.LogType.Info, LogEntry.Status.NoProblem, msg));
                        isValid = false;
                    }
                }
            }
            return isValid;
        }

      
        /// <summary>
        /// Simple helper class
        /// </summary>
        private class Point2D
        {
            public int X { get; set; }
            public int Y { get; set; }
        }

        #endregion
    }
}
