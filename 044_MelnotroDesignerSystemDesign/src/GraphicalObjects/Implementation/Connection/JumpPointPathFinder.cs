/*
 * Routes a connection on a grid. FindPath snaps the first and last stop points to cells and blocks
 * obstacle cells. It then runs JumpPointSearch between the cells one grid step out from each stop
 * point along its Direction, and maps the found cells back to page coordinates. The search and its
 * grid are created once and cleared at the start of each call. If no path is found, the result is
 * just the two stop points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection
{
    /// <summary>
    /// JumpPointPathFinder always reports IgnoredObstacles as false.
    /// </summary>
    public class PathFindResult
    {
        public PathFindResult(bool ignoredObstacles, IEnumerable<CornerPointItem> path)
        {
            IgnoredObstacles = ignoredObstacles;
            Path = path;
        }

        public bool IgnoredObstacles { get; }

        public IEnumerable<CornerPointItem> Path { get; }
    }

    public class JumpPointPathFinder : IPathFinder
    {
        private readonly double gridSize;
        private readonly double height;
        private readonly Point margins;
        private readonly double width;
        private JumpPointSearch jps;

        public JumpPointPathFinder(IEnumerable<CornerPointItem> stopPoints, Rect[] obstacles, double gridSize,
            Point margins, double width, double height)
        {
            StopPoints = stopPoints.ToArray();
            Obstacles = obstacles;
            this.gridSize = gridSize;
            this.margins = margins;
            this.width = width;
            this.height = height;
        }

        public JumpPointSearch.Grid Grid { get; private set; }

        public Rect[] Obstacles { get; set; }

        public CornerPointItem[] StopPoints { get; set; }

        /// <summary>
        /// Lazily creates the search with one cell per grid step plus one: width 100 and gridSize
        /// 10 give 11 columns, indices 0 to 10.
        /// </summary>
        private JumpPointSearch Jps
        {
            get
            {
                if (jps == null)
                {
                    jps = new JumpPointSearch();
                    jps.Field.Create((int) (width/gridSize) + 1, (int) (height/gridSize) + 1);
                }
                return jps;
            }
        }

        /// <summary>
        /// Needs at least one stop point, since First and Last throw on an empty array; only the
        /// first and last are used.
        /// </summary>
        public PathFindResult FindPath()
        {
            Jps.Clear();

            var startStopPoint = StopPoints.First();
            var endStopPoint = StopPoints.Last();

            var start = ToIntPoint(startStopPoint.Position);
            var end = ToIntPoint(endStopPoint.Position);
            var realStart = ToIntPoint(startStopPoint.Position + startStopPoint.Direction*gridSize);
            var realEnd = ToIntPoint(endStopPoint.Position + endStopPoint.Direction*gridSize);

            // A stop point with a direction gets its own cell blocked on both axes, so the route
            // must leave through the offset cell.
            if (!startStopPoint.Direction.IsZero())
            {
                Jps.Field.SetNode(new JumpPointSearch.Node
                {
                    X = start.X,
                    Y = start.Y,
                    IsWalkableHorizontal = false,
                    IsWalkableVertical = false
                });
            }

            if (!endStopPoint.Direction.IsZero())
            {
                Jps.Field.SetNode(new JumpPointSearch.Node
                {
                    X = end.X,
                    Y = end.Y,
                    IsWalkableHorizontal = false,
                    IsWalkableVertical = false
                });
            }


            if (Obstacles != null)
                foreach (var obstacle in Obstacles)
                {
                    var topLeft = ToIntPoint(obstacle.TopLeft);
                    var bottomRight = ToIntPoint(obstacle.BottomRight);
                    // Every covered cell is blocked. A zero-width rectangle stays vertically
                    // walkable, and a zero-height one horizontally walkable, except at its two
                    // corner cells.
                    for (int i = topLeft.X; i <= bottomRight.X; i++)
                    {
                        for (int j = topLeft.Y; j <= bottomRight.Y; j++)
                        {
                            bool endpoint = (i == topLeft.X && j == topLeft.Y) ||
                                            (i == bottomRight.X && j == bottomRight.Y);
                            bool walkableV = obstacle.Left == obstacle.Right && !endpoint;
                            bool walkableH = obstacle.Top == obstacle.Bottom && !endpoint;
                            jps.Field.SetNode(i, j, walkableH, walkableV);
                        }
                    }
                }

            // Jump rejects unwalkable cells before checking for the goal, and realStart is the
            // goal, so it is made walkable after the obstacles.
            Jps.Field.SetNode(new JumpPointSearch.Node
            {
                X = realStart.X,
                Y = realStart.Y,
                IsWalkableHorizontal = true,
                IsWalkableVertical = true
            });

            // The search returns cells from realEnd to realStart, so they are reversed into
            // start-to-end order.
            var points = Enumerable.Reverse(Jps.StartSearch(realStart.X, realStart.Y, realEnd.X, realEnd.Y))
                         .Select(p => new CornerPointItem {Position = ToGridPoint(p)}).ToArray();

            var result = new List<CornerPointItem>();

            if (points.Length == 0)
            {
                result.Add(StopPoints.First());
                result.Add(StopPoints.Last());
            }
            else
            {
                // Stop points with a direction are added around the searched cells because their
                // own cells were blocked and are not in the search result.
                if (!startStopPoint.Direction.IsZero())
                {
                    result.Add(startStopPoint);
                }
                result.AddRange(points);
                if (!endStopPoint.Direction.IsZero())
                {
                    result.Add(endStopPoint);
                }
            }

            // The same grid instance that the next FindPath call clears.
            Grid = Jps.Field;
            return new PathFindResult(false, result);
        }

        /// <summary>
        /// Inverse of ToIntPoint: cell 3 with margin 5 and gridSize 10 maps back to 35.
        /// </summary>
        private Point ToGridPoint(JumpPointSearch.Point point)
        {
            return new Point(point.X*gridSize + margins.X,
                point.Y*gridSize + margins.Y);
        }

        /// <summary>
        /// Value 37, margin 5, gridSize 10 gives 3.2, so cell 3; Math.Round's default rounds
        /// midpoints to even, so 2.5 gives 2.
        /// </summary>
        private int ToInt(double value, double margin)
        {
            return (int) Math.Round(
                (value - margin)/
                gridSize, 0);
        }

        private JumpPointSearch.Point ToIntPoint(Point point)
        {
            JumpPointSearch.Point result = new JumpPointSearch.Point
            {
                X = ToInt(point.X, margins.X),
                Y = ToInt(point.Y, margins.Y),
            };
            return result;
        }
    }
}
