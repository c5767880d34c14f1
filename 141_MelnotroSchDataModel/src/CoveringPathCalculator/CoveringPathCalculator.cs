using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Runtime.CompilerServices;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.CoveringPathCalculator.Legacy;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Schematic.Enums;
using RT_SchDataModel;
using SCHInterfaces;
using static Melnotro.Sch.DataModel.EngineObjects.Utils.GeometryUtils;
using static Rt_Schematic.TObjectId;

namespace Melnotro.Sch.DataModel.CoveringPathCalculator
{
    public class CoveringPathCalculator
    {
        private readonly ISchHarnessLayoutDrawing layoutDocument;

        /// <summary>
        /// <para>In Melnotro Designer 22, the covering thickness is defined by thickness numerator divided by thickness denominator.
        /// In higher versions (>22), the covering thickness is defined by thickness ratio.</para>
        /// <para>But for now, the thickness of covering model is still using the numerator and denominator to present. And if casting the
        /// stored number <c>thicknessNumerator</c>  to <c>double</c> value, it would be stored according to the large float point standard.
        /// It is not useful for calculating the thickness ratio at this time. It may result in a inaccurate covering thickness.</para>
        /// <para>After thinking about it, I can write numbers literally divided by the hundred-denominator to simulate the thicknessRatio,
        /// until the feature with the requirement of thickness adjustable implements.</para>
        /// </summary>
        private const int ThicknessDenominator = 100;

        /// <summary>
        /// The numerator for covering with the smallest thickness
        /// </summary>
        private const int SmallestThicknessNumerator = 140;

        /// <summary>
        /// The numerator for covering with small thickness
        /// </summary>
        private const int SmallThicknessNumerator = 170;

        /// <summary>
        /// The numerator for covering with medium thickness
        /// </summary>
        private const int MediumThicknessNumerator = 230;

        /// <summary>
        /// The numerator for covering with large thickness
        /// </summary>
        private const int LargeThicknessNumerator = 300;

        public CoveringPathCalculator(ISchHarnessLayoutDrawing layoutDocument)
        {
            this.layoutDocument = layoutDocument;
        }

        /// <summary>
        /// Gets the location of the designator of the covering
        /// </summary>
        /// <param name="covering">The covering that we want to place the designator on</param>
        /// <param name="tree">Covering tree which contains all the covering's objects</param>
        /// <returns>
        /// True and the location of the designator if a location was successfully calculated, otherwise false
        /// </returns>
        public (bool, Point) GetLocationForDesignator(ISchHarnessLayoutCovering covering, CoveringTree tree)
        {
            int startPointDistance = covering.GetState_StartPointDistance();
            int endPointDistance = covering.GetState_EndPointDistance();
            // A null tree or an unresolved path makes the designator location unavailable.
            Node[] path = tree?.GetPathThroughObjects(covering.GetCoveringObjects(), false)?.ToArray();

            if (path == null)
            {
                return (false, Point.Empty);
            }

            int startNodeIndex = FindNodeIndex(path, ref startPointDistance, CoveringLocation.StartLocation);
            int endNodeIndex = FindNodeIndex(path, ref endPointDistance, CoveringLocation.EndLocation);
            int maxLength = 0;
            ThickLine longestLine = default;
            
            for (int i = startNodeIndex; i <= endNodeIndex; i++)
            {
                IEnumerable<ThickLine> lines = path[i].Lines;
                
                if (i == startNodeIndex)
                {
                    // The start node is cut from its front and the end node from its back. When
                    // both are the same node, both cuts apply in turn.
                    lines = GeometryUtils.CutLineStrip(lines, startPointDistance, false);
                }

                if (i == endNodeIndex)
                {
                    lines = GeometryUtils.CutLineStrip(lines, endPointDistance, true);
                }

                foreach (var line in lines)
                {
                    var length = line.Length;
                    if (length > maxLength)
                    {
                        maxLength = length;
                        longestLine = line;
                    }
                }
            }

            // When longestLine is still default, no line had a length greater than 0, so there is
            // no position for the designator.
            if (longestLine == default(ThickLine))
            {
                return (false, Point.Empty);
            }

            var a = longestLine.P1.ToLocation;
            var b = longestLine.P2.ToLocation;
            
            // This is the midpoint of the longest visible line, computed as a + (b - a) / 2.
            // Example: (10,20) and (30,60) give (20,40).
            return (true, new Point(a.X + (b.X - a.X) / 2, a.Y + (b.Y - a.Y) / 2));
        }
        
        /// <summary>
        /// Calculates the points of the polygon representing the covering's shape
        /// </summary>
        /// <returns>The basic data of the covering's polygon, which contains points and visual locations</returns>
        public List<List<Point>> CalculatePolygonForCovering(
            ISchHarnessLayoutCovering covering, Node[] path,
            out rt_basic.TLocation startLocation, out rt_basic.TLocation endLocation,
            out rt_basic.TLocation startVisualLocation, out rt_basic.TLocation endVisualLocation)
        {
            startLocation = default;
            endLocation = default;
            startVisualLocation = default;
            endVisualLocation = default;
            // A null path still yields one empty polygon, so callers always get at least one list.
            if (path == null)
            {
                return new List<List<Point>>
                {
                    new List<Point>()
                };
            }

            int startPointDistance = covering.GetState_StartPointDistance();
            int endPointDistance = covering.GetState_EndPointDistance();
            byte coveringThickness = covering.GetState_Thickness();
            int availableLength = path.Sum(i => i.LinesLength);

            // When the two distances together exceed the path length, each is recomputed from the
            // other end. Example: length 100, start 70, end 50 gives start 50 and end 30.
            if (startPointDistance + endPointDistance > availableLength)
            {
                var temp = startPointDistance;
                startPointDistance = availableLength - endPointDistance;
                endPointDistance = availableLength - temp;
            }

            CorrectStartEndPointDistance(ref startPointDistance, ref endPointDistance, availableLength);
            // FindNodeIndex turns each distance into an offset within its own node. After that,
            // start counts from the start of its node and end counts back from the end of its
            // node.
            int startNodeIndex = FindNodeIndex(path, ref startPointDistance, CoveringLocation.StartLocation);
            int endNodeIndex = FindNodeIndex(path, ref endPointDistance, CoveringLocation.EndLocation);
            // The path is trimmed to the nodes that the covering touches. The offsets found above
            // are only valid for this trimmed path.
            path = path[startNodeIndex..(endNodeIndex + 1)];
            List<List<Point>> polygons = new List<List<Point>>();

            if (!path.Any(p => p.HasBreakSymbol))
            {
                var cutLines = CutLineStrip(path.SelectMany(n => n.Lines), startPointDistance, endPointDistance).ToArray();
                polygons.Add(CalculateSimplePolygon(cutLines, coveringThickness));

                // Start and visual locations are the same here, because no break hides any part of
                // the covering.
                if (cutLines.Length != 0)
                {
                    startLocation = startVisualLocation = cutLines[0].P1.ToLocation;
                    endLocation = endVisualLocation = cutLines[^1].P2.ToLocation;
                }
            }
            else
            {
                polygons.AddRange(CalculateMultiPolygon(path, ref startLocation, ref endLocation, ref startVisualLocation, ref endVisualLocation, startPointDistance, endPointDistance, coveringThickness));
            }

            return polygons;
        }

        /// <summary>
        /// Calculates the polygon points for a covering without a break symbol
        /// </summary>
        private List<Point> CalculateSimplePolygon(IEnumerable<ThickLine> lines, byte coveringThickness, bool optimize = true)
        {
            var resultPolygon = new List<Point>();

            foreach (var line in lines)
            {
                // Segments with zero length are skipped, because their perpendicular cannot be
                // formed.
                if (line.P1 == line.P2)
                {
                    continue;
                }

                CalcRectangleAndAddToList(line.P1.ToLocation, line.P2.ToLocation, CoveringWidth(line.Thickness, coveringThickness), resultPolygon);
            }

            if (optimize)
            {
                OptimizePolygon(resultPolygon);
            }

            return resultPolygon;
        }

        /// <summary>
        /// Calculates the polygon points for a covering containing break symbols
        /// </summary>
        /// <param name="path">The covering's path</param>
        /// <param name="startLocation">The start location of the covering's base line</param>
        /// <param name="endLocation">The end location of the covering's base line</param>
        /// <param name="startVisualLocation">The start location of the covering's visible part</param>
        /// <param name="endVisualLocation">The end location of the covering's visible part</param>
        /// <param name="startPointDistance">The start point distance of the covering</param>
        /// <param name="endPointDistance">The end point distance of the covering</param>
        /// <param name="coveringThickness">The thickness of the covering</param>
        /// <returns>A list of points representing the polygons of the covering</returns>
        private List<List<Point>> CalculateMultiPolygon(
            Node[] path, ref rt_basic.TLocation startLocation, ref rt_basic.TLocation endLocation, ref rt_basic.TLocation startVisualLocation, ref rt_basic.TLocation endVisualLocation, int startPointDistance, int endPointDistance,
            byte coveringThickness)
        {
            var allLines = CutLineStrip(path.SelectMany(n => n.Lines), startPointDistance, endPointDistance);
            var lineSets = allLines.ToArray();

            if (lineSets.Length != 0)
            {
                startLocation = lineSets[0].P1.ToLocation;
                endLocation = lineSets[^1].P2.ToLocation;
            }

            var currentList = new List<ThickLine>();
            var lineSetsLists = new List<List<ThickLine>>
            {
                currentList
            };

            foreach (var node in path)
            {
                if (node.HasBreakSymbol)
                {
                    // A break node is split at BreakSymbolPoint. Its break segment goes into both
                    // lists, cut so that the first list ends at the break point and the second
                    // list starts at it.
                    var breakLine = node.Lines[node.BreakSymbolSegment];
                    currentList.AddRange(node.Lines[..(node.BreakSymbolSegment + 1)]);
                    currentList[^1] = new ThickLine(breakLine.P1, node.BreakSymbolPoint, breakLine.Thickness);
                    currentList = new List<ThickLine>();
                    currentList.AddRange(node.Lines[node.BreakSymbolSegment..]);
                    currentList[0] = new ThickLine(node.BreakSymbolPoint, breakLine.P2, breakLine.Thickness);
                    lineSetsLists.Add(currentList);
                }
                else
                {
                    currentList.AddRange(node.Lines);
                }
            }

            // Whole sets are dropped from each end only while the remaining distance passes the
            // set by more than 400000. Otherwise the cut falls inside that set.
            int leadingElementsToRemove = 0;
            int trailingElementsToRemove = 0;

            for (int i = 0; i < lineSetsLists.Count; i++)
            {
                var totalLineSetsLength = lineSetsLists[i].Sum(l => l.Length);
                if (startPointDistance > totalLineSetsLength)
                {
                    var remainingStartPointDistanceInSet = startPointDistance - totalLineSetsLength;
                    
                    if (remainingStartPointDistanceInSet < -400000 || remainingStartPointDistanceInSet > 400000)
                    {
                        startPointDistance -= totalLineSetsLength;
                        leadingElementsToRemove++;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            for (int i = lineSetsLists.Count - 1; i >= 0; i--)
            {
                var totalLineSetsLength = lineSetsLists[i].Sum(l => l.Length);
                if (endPointDistance > totalLineSetsLength)
                {
                    var remainingEndPointDistanceInSet = endPointDistance - totalLineSetsLength;
                    
                    if (remainingEndPointDistanceInSet < -400000 || remainingEndPointDistanceInSet > 400000)
                    {
                        endPointDistance -= totalLineSetsLength;
                        trailingElementsToRemove++;
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            // Sets that remain hold at least one line of the covered part. If none remain, the
            // branch below returns a single empty polygon.
            lineSetsLists = lineSetsLists.GetRange(leadingElementsToRemove, lineSetsLists.Count - trailingElementsToRemove - leadingElementsToRemove);

            if (lineSetsLists.Count > 1)
            {
                var firstSet = lineSetsLists[0];
                // The first set is cut from startPointDistance up to 400000 before its break. If
                // less than 400000 would remain, the start is moved so that exactly 400000 is
                // kept. Example: a set of 1,000,000 gives start 200000, which keeps 400000.
                lineSetsLists[0] = CutLineStrip(lineSetsLists[0], startPointDistance, 400000).ToList();
                
                if(lineSetsLists[0].Sum(l => l.Length) < 400000)
                {
                    startPointDistance = firstSet.Sum(l => l.Length) - 800000;
                    lineSetsLists[0] = CutLineStrip(firstSet, startPointDistance, 400000).ToList();
                }

                // The slice holds Count - 2 sets, so only the middle sets are visited. Each one
                // loses 400000 at both of its break ends.
                for (int i = 0; i < lineSetsLists.GetRange(1, lineSetsLists.Count - 1 - 1).Count; i++)
                {
                    lineSetsLists[i + 1] = CutLineStrip(lineSetsLists[i + 1], 400000, 400000).ToList();
                }

                var lastSet = lineSetsLists[^1];
                lineSetsLists[^1] = CutLineStrip(lineSetsLists[^1], 400000, endPointDistance).ToList();

                // This mirrors the first-set rule for the last set. It keeps at least 400000
                // before endPointDistance when the normal cut would leave less.
                if (lineSetsLists[^1].Sum(l => l.Length) < 400000)
                {
                    endPointDistance = lastSet.Sum(l => l.Length) - 800000;
                    lineSetsLists[^1] = CutLineStrip(lastSet, 400000, endPointDistance).ToList();
                }
            }
            else if (lineSetsLists.Count == 1)
            {
                lineSetsLists[0] = CutLineStrip(lineSetsLists[0], startPointDistance, endPointDistance).ToList();
            }
            else
            {
                return new List<List<Point>> { new List<Point>() };
            }

            var calculatedEntryLines = new List<List<Point>>();

            for (int i = 0; i < lineSetsLists.Count; i++)
            {
                var set = lineSetsLists[i];
                // Optimization is delayed until the wavy edges are inserted, so the wave points
                // are also checked for crossings.
                var entryLinesBase = CalculateSimplePolygon(set, coveringThickness, false);

                // Only sides that meet a break get a wave. The first set has no start wave and the
                // last set has no end wave.
                if (i > 0)
                {
                    InsertWavyEdgeAtStart(entryLinesBase, 100000);
                }

                if (i < lineSetsLists.Count - 1)
                {
                    InsertWavyEdgeAtEnd(entryLinesBase, 100000);
                }

                OptimizePolygon(entryLinesBase);
                calculatedEntryLines.Add(entryLinesBase);
            }

            // Visual locations are set only when both outer sets still have lines. Otherwise they
            // keep their defaults.
            if (lineSetsLists[0].Count > 0 && lineSetsLists[^1].Count > 0)
            {
                startVisualLocation = lineSetsLists[0][0].P1.ToLocation;
                endVisualLocation = lineSetsLists[^1][^1].P2.ToLocation;
            }

            return calculatedEntryLines;
        }

        /// <summary>
        /// Insert a wavy edge into the polygon to hide two endings of a covering base at the break symbol
        /// Insert two entries directly after the middle point
        /// </summary>
        private static void InsertWavyEdgeAtEnd(List<Point> polygon, int depthBreakSymbol)
        {
            // This relies on CalcRectangleAndAddToList inserting at Count / 2, which puts the end
            // cap of the strip at the middle of the point list. The two new points sit at a
            // quarter and three quarters of that cap. They are pushed along its normal in opposite
            // directions. Example: inner (0,0) and outer (0,4) give the cap points (0,3) and (0,1)
            // before the offset.
            var middleIndex = polygon.Count / 2;
            var outer = polygon[middleIndex];
            var inner = polygon[middleIndex - 1];
            var normal = Vector2.Normalize(new Vector2(outer.Y - inner.Y, inner.X - outer.X));
            var firstWavePoint = new Point((3 * outer.X + inner.X) / 4, (3 * outer.Y + inner.Y) / 4);
            var secondWavePoint = new Point((outer.X + 3 * inner.X) / 4, (outer.Y + 3 * inner.Y) / 4);
            polygon.Insert(middleIndex, new Point(firstWavePoint.X - (int) (normal.X * depthBreakSymbol), firstWavePoint.Y - (int) (normal.Y * depthBreakSymbol)));
            polygon.Insert(middleIndex, new Point(secondWavePoint.X + (int) (normal.X * depthBreakSymbol), secondWavePoint.Y + (int) (normal.Y * depthBreakSymbol)));
        }

        /// <summary>
        /// Insert a wavy edge into the polygon to hide two endings of a covering base at the break symbol
        /// Insert two entries that this set is the base line
        /// </summary>
        private static void InsertWavyEdgeAtStart(List<Point> polygon, int depthBreakSymbol)
        {
            // The start cap of the strip is the edge from the last point back to the first point.
            // One wave point is prepended and the other is appended, so they land on that closing
            // edge.
            var inner = polygon[^1];
            var outer = polygon[0];
            var normal = Vector2.Normalize(new Vector2(inner.Y - outer.Y, outer.X - inner.X));
            var firstWavePoint = new Point((3 * inner.X + outer.X) / 4, (3 * inner.Y + outer.Y) / 4);
            var secondWavePoint = new Point((inner.X + 3 * outer.X) / 4, (inner.Y + 3 * outer.Y) / 4);
            polygon.Insert(0, new Point(secondWavePoint.X + (int) (normal.X * depthBreakSymbol), secondWavePoint.Y + (int) (normal.Y * depthBreakSymbol)));
            polygon.Add(new Point(firstWavePoint.X - (int) (normal.X * depthBreakSymbol), firstWavePoint.Y - (int) (normal.Y * depthBreakSymbol)));
        }

        /// <summary>
        /// Finds the index of the covering's interact location node in the given path
        /// </summary>
        /// <param name="path">The path to search in</param>
        /// <param name="distance">The distance between the given interact location and the closest node in the path</param>
        /// <param name="from">The location from which the search is started</param>
        /// <returns>The index of the node containing the interact location</returns>
        private static int FindNodeIndex(Node[] path, ref int distance, CoveringLocation from)
        {
            // If no node is long enough, i ends at path.Length for a start search and at -1 for an
            // end search. Callers then index with that value.
            int i;
            if (from is CoveringLocation.StartLocation)
            {
                for (i = 0; i < path.Length; i++)
                {
                    var node = path[i];
                    // Using >= means a distance that ends exactly on a node boundary stays in the
                    // earlier node (or the later node for the end), with the offset equal to that
                    // node's full length.
                    if (node.LinesLength >= distance)
                    {
                        return i;
                    }

                    distance -= node.LinesLength;
                }
            }
            else
            {
                for (i = path.Length - 1; i >= 0; i--)
                {
                    var node = path[i];
                    if (node.LinesLength >= distance)
                    {
                        return i;
                    }

                    distance -= node.LinesLength;
                }
            }

            return i;
        }

        internal static byte CoveringThicknessClamper(byte thickness)
        {
            // A byte is never negative. Values above 3 are clamped to 3.
            return (thickness >= 0 && thickness <= 3) ? thickness : (byte) 3;
        }

        /// <summary>
        /// Calculates the relative width to draw a covering with according to its thickness
        /// </summary>
        /// <param name="baseWidth">The width of the next thicker line</param>
        /// <param name="thickness">The number representing the thickness of the covering</param>
        /// <returns>The relative width to use when drawing a covering</returns>
        private static int CoveringRelativeThickness(int baseWidth, byte thickness)
        {
            // The width is baseWidth times numerator / 100, in integer math. Example: base 50 at
            // Medium gives 50 * 230 / 100 = 115. Unknown sizes fall back to Medium.
            switch ((Rt_Schematic.TSize) thickness)
            {
                case Rt_Schematic.TSize.eZeroSize:
                    return baseWidth * SmallestThicknessNumerator / ThicknessDenominator;
                case Rt_Schematic.TSize.eSmall:
                    return baseWidth * SmallThicknessNumerator / ThicknessDenominator;
                case Rt_Schematic.TSize.eMedium:
                    return baseWidth * MediumThicknessNumerator / ThicknessDenominator;
                case Rt_Schematic.TSize.eLarge:
                    return baseWidth * LargeThicknessNumerator / ThicknessDenominator;
                default:
                    return baseWidth * MediumThicknessNumerator / ThicknessDenominator;
            }
        }

        /// <summary>
        /// Calculates the thickness of a covering at a point in the path with the role explains
        /// in ScaledLineWidth of SCHLine.cs.
        /// </summary>
        private static int CoveringWidth(Rt_Schematic.TSize lineWidth, byte coveringThickness)
        {
            // The bus line width for the segment's own line width is the base that the covering
            // thickness scales.
            return CoveringRelativeThickness(RtSchematicExt.BusLineWidthArray[(int) lineWidth], coveringThickness);
        }

        /// <summary>
        /// Scales the start and the end point distance linearly if necessary. Because we need it to avoid
        /// the overlapping between covering start line and covering end line.
        /// </summary>
        private static void CorrectStartEndPointDistance(ref int startPointDistance, ref int endPointDistance, int availableLength)
        {
            // An empty path forces both distances to 0, so later cuts never run past the lines.
            if (availableLength == 0)
            {
                startPointDistance = 0;
                endPointDistance = 0;
            }
            else if (availableLength < startPointDistance + endPointDistance)
            {
                // Any remaining overlap is removed from each distance in proportion to its size.
                // Example: length 100, start 60, end 60 gives an excess of 20 and endPointReduce =
                // 20 / (60/60 + 1) = 10, so both become 50.
                var remainingLength = startPointDistance + endPointDistance - availableLength;
                var endPointReduce = remainingLength / (startPointDistance / (double) endPointDistance + 1);
                var startPointReduce = remainingLength - endPointReduce;
                startPointDistance -= (int) startPointReduce;
                endPointDistance -= (int) endPointReduce;
            }
        }

        /// <summary>
        /// Optimizes the given polygon by finding crossed lines in it and replacing each of
        /// them by their intersection
        /// </summary>
        /// <param name="polygon">Polygon to optimize</param>
        private static void OptimizePolygon(IList<Point> polygon)
        {
            // When a crossing is found, two points are replaced by their intersection. The list
            // shrinks by one, and the loop continues with the same bound recomputed.
            for (int i = 0; i < polygon.Count - 3; i++)
            {
                var line1 = new GeometryUtils.Line(polygon[i], polygon[i + 1]);
                var line2 = new GeometryUtils.Line(polygon[i + 2], polygon[i + 3]);

                if (GeometryUtils.LineIntersectLine(line1, line2))
                {
                    var intersection = IntersectionTwoLines(line1, line2);

                    // Point.Empty is treated as "no intersection", so a real crossing at the
                    // origin is left unchanged.
                    if (intersection != Point.Empty)
                    {
                        polygon.RemoveAt(i + 1);
                        polygon.RemoveAt(i + 1);
                        polygon.Insert(i + 1, intersection);
                    }
                }
            }
        }

        /// <summary>
        /// Calculates a rectangle representing the axis of covering as per its start/end location and appends
        /// it to the rectangles list
        /// </summary>
        private static void CalcRectangleAndAddToList(rt_basic.TLocation point1, rt_basic.TLocation point2, int coveringWidth,
            List<Point> polygon)
        {
            CalcPerpendicularLine(point1, point2, 0, coveringWidth, out Point p1, out Point p2);
            CalcPerpendicularLine(point2, point1, 0, coveringWidth, out Point p3, out Point p4);

            // The four corners are ordered p1, p3, p4, p2 and oriented counterclockwise. Inserting
            // them at the middle places each new rectangle between the two sides of the strip
            // built so far.
            Point[] rect = {p1, p3, p4, p2};
            OrientPolygonCounterClockwise(rect);
            polygon.InsertRange(polygon.Count / 2, rect);
        }

        /// <summary>
        /// Finds the path containing the passed covering
        /// </summary>
        /// <param name="covering">The object to find the path containing it</param>
        /// <returns>
        /// Path containing the given covering if found, otherwise null
        /// </returns>
        [Obsolete("Use CoveringTreeCalculator instead.")]
        public CoveringPath FindPathForCovering(ISchHarnessLayoutCovering covering)
        {
            // A covering with no items, or whose first item has no graphical object, has no path.
            if (covering.GetState_ItemsCount() == 0)
            {
                return null;
            }

            var firstCoveringObject = covering.GetState_Item(0).GetState_GraphicalObject() as IGraphicalObject;

            if (firstCoveringObject is null)
            {
                return null;
            }

            // Every path in the layout is built before one is picked. The covering is matched by
            // its first object only.
            return CollectPaths().ToList().FirstOrDefault(path => path.ContainObject(firstCoveringObject));
        }

        /// <summary>
        /// Collects all paths of objects connected to bundles in the layout document
        /// </summary>
        /// <returns>
        /// All paths of objects connected to bundles in the layout document
        /// </returns>
        [Obsolete]
        private IEnumerable<CoveringPath> CollectPaths()
        {
            var visitedBundles = new List<ISchHarnessBundle>();
            var allBundles = SchIterator.GetObjects<ISchHarnessBundle>(layoutDocument, TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eHarnessBundle).ToList();
            var allConnectionPoints = SchIterator
                .GetObjects<ISchHarnessLayoutConnectionPoint>(layoutDocument, TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eHarnessLayoutConnectionPoint)
                .ToDictionary(k => k.GetState_UniqueId(), v => v);

            // This query is lazy, so it rereads visitedBundles on each step. Bundles already
            // absorbed into an earlier chain are skipped.
            var notVisitedBundles = allBundles.Where(bundle => !visitedBundles.Contains(bundle));

            foreach (var bundle in notVisitedBundles)
            {
                visitedBundles.Add(bundle);
                var path = new CoveringPath();
                AddBundleAtEnd(bundle, path, string.Empty);
                // The chain is first grown from end vertex 2 forward, then from end vertex 1
                // backward. Each bundle appears in only one path.
                var connectedConnectionPointUniqueId = bundle.GetState_EndVertex2ConnectedConnectionPointUniqueId();
                var connectedBundle = SecondBundleConnectedIfOnlyTwo(
                    connectedConnectionPointUniqueId, allBundles, visitedBundles, bundle, out var nextConnectedConnectionPointUniqueId);

                while (connectedBundle != null)
                {
                    // A connection point id with no matching connection point ends the chain on
                    // this side.
                    if (!allConnectionPoints.TryGetValue(connectedConnectionPointUniqueId, out var connectionPoint))
                    {
                        break;
                    }

                    path.Add(new ConnectionPointSegmentData(connectionPoint));
                    visitedBundles.Add(connectedBundle);
                    AddBundleAtEnd(connectedBundle, path, connectedConnectionPointUniqueId);
                    connectedConnectionPointUniqueId = nextConnectedConnectionPointUniqueId;
                    connectedBundle = SecondBundleConnectedIfOnlyTwo(
                        nextConnectedConnectionPointUniqueId, allBundles, visitedBundles, connectedBundle, out nextConnectedConnectionPointUniqueId);
                }

                connectedConnectionPointUniqueId = bundle.GetState_EndVertex1ConnectedConnectionPointUniqueId();
                connectedBundle = SecondBundleConnectedIfOnlyTwo(
                    connectedConnectionPointUniqueId, allBundles, visitedBundles, bundle, out nextConnectedConnectionPointUniqueId);
                while (connectedBundle != null)
                {
                    if (!allConnectionPoints.TryGetValue(connectedConnectionPointUniqueId, out var connectionPoint))
                    {
                        break;
                    }

                    // The connection point is inserted before the bundle, because
                    // AddBundleAtBeginning also inserts at index 0.
                    path.Insert(0, new ConnectionPointSegmentData(connectionPoint));
                    visitedBundles.Add(connectedBundle);
                    AddBundleAtBeginning(connectedBundle, path, connectedConnectionPointUniqueId);
                    connectedConnectionPointUniqueId = nextConnectedConnectionPointUniqueId;
                    connectedBundle = SecondBundleConnectedIfOnlyTwo(
                        nextConnectedConnectionPointUniqueId, allBundles, visitedBundles, connectedBundle, out nextConnectedConnectionPointUniqueId);
                }

                yield return path;
            }
        }

        [Obsolete]
        private static void AddBundleAtBeginning(ISchHarnessBundle bundle, CoveringPath path, string connectedConnectionPointUniqueId)
        {
            int verticesCount = bundle.GetState_VerticesCount();

            if (string.IsNullOrEmpty(connectedConnectionPointUniqueId) ||
                connectedConnectionPointUniqueId.Equals(bundle.GetState_EndVertex2ConnectedConnectionPointUniqueId(),
                    StringComparison.OrdinalIgnoreCase))
            {
                // Inserting at index 0 reverses the order of the loop, so walking the vertices
                // down leaves them in ascending order in the path.
                for (int i = verticesCount - 1; i > 0; i--)
                {
                    // Each segment is built from the current first point of the path, so the
                    // pieces stay joined. An empty path passes default.
                    path.Insert(0,
                        new BundleSegmentData(bundle, i, path.Any() ? path[0].Line.P1.ToLocation : default, false));
                }
            }
            else
            {
                for (int i = 1; i < verticesCount; i++)
                {
                    path.Insert(0,
                        new BundleSegmentData(bundle, i, path.Any() ? path[0].Line.P1.ToLocation : default, false));
                }
            }
        }

        [Obsolete]
        private static void AddBundleAtEnd(ISchHarnessBundle bundle, CoveringPath path, string connectedConnectionPointUniqueId)
        {
            int verticesCount = bundle.GetState_VerticesCount();

            // The bundle's vertices are walked from the end that touches the previous connection
            // point. With no id, the walk starts at vertex 1.
            if (string.IsNullOrEmpty(connectedConnectionPointUniqueId) ||
                connectedConnectionPointUniqueId.Equals(bundle.GetState_EndVertex1ConnectedConnectionPointUniqueId(),
                    StringComparison.OrdinalIgnoreCase))
            {
                for (int i = 1; i < verticesCount; i++)
                {
                    // Each new segment is built from the last point of the path, so consecutive
                    // segments share an endpoint.
                    path.Add(new BundleSegmentData(bundle, i, path.Any() ? path[^1].Line.P2.ToLocation : default, true));
                }
            }
            else
            {
                for (int i = verticesCount - 1; i > 0; i--)
                {
                    path.Add(new BundleSegmentData(bundle, i, path.Any() ? path[^1].Line.P2.ToLocation : default, true));
                }
            }
        }

        /// <summary>
        /// Returns the second bundle connected to the first one at the given connection point given all possible choices,
        /// or null if there is no or more than two bundles connected at the given connection point
        /// </summary>
        [Obsolete]
        private static ISchHarnessBundle SecondBundleConnectedIfOnlyTwo(string connectedConnectionPointUniqueId, IEnumerable<ISchHarnessBundle> allBundles, IReadOnlyCollection<ISchHarnessBundle> visitedBundles, ISchHarnessBundle currentBundle, out string secondConnectionPointUniqueId)
        {
            secondConnectionPointUniqueId = string.Empty;

            if (string.IsNullOrEmpty(connectedConnectionPointUniqueId))
            {
                return null;
            }

            // A chain continues only if exactly one other bundle meets this connection point and
            // that bundle has not been visited yet. Junctions with three or more bundles end the
            // chain.
            var connectedBundles = allBundles.Except(currentBundle).Where(bundle =>
                    string.Equals(connectedConnectionPointUniqueId, bundle.GetState_EndVertex1ConnectedConnectionPointUniqueId(), StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(connectedConnectionPointUniqueId, bundle.GetState_EndVertex2ConnectedConnectionPointUniqueId(), StringComparison.OrdinalIgnoreCase ))
                .ToArray();

            if (connectedBundles.Length != 1 || visitedBundles.Contains(connectedBundles[0]))
            {
                return null;
            }

            // The id returned is the far end of the next bundle, meaning the end that does not
            // match the connection point just crossed.
            secondConnectionPointUniqueId = connectedBundles[0].GetState_EndVertex1ConnectedConnectionPointUniqueId();

            if (connectedConnectionPointUniqueId.Equals(secondConnectionPointUniqueId, StringComparison.OrdinalIgnoreCase))
            {
                secondConnectionPointUniqueId = connectedBundles[0].GetState_EndVertex2ConnectedConnectionPointUniqueId();
            }

            return connectedBundles[0];
        }
    }
}
