/*
 * Builds orthogonal connection routes through an OrthogonalLinePath set up from the page's grid
 * size, top-left margin offset and sheet size. Callers start a path with StartNewPath, append stop
 * points with AddStopPoint and may move the first or last point. After each change, obstacles can
 * be refreshed through GraphicConnectionHelper, using the imported collision service, the segments
 * and point being edited, and an optional obstacle cache. The corner points are then written to a
 * connection item or returned, optionally joined after an initial path, trimmed and reversed.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.DrawingTools
{
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using GraphicalObjects.Helpers;
    using GraphicalObjects.Implementation;
    using GraphicalObjects.Implementation.Connection;
    using GraphicalObjects.Implementation.Page;
    using SystemDesign.Interfaces.Graphics;
    using SystemDesign.Helpers;

    public class PathFinderBehaviour : DrawingToolBehaviour
    {
        private readonly PathObstacleDataCache pathObstacleDataCache;

        /// <summary>
        /// The segments and point being edited; both stay null until
        /// SetEditingItemToIgnoreObstacles sets them, and UpdateObstacles passes them on.
        /// </summary>
        private ConnectionDocumentItem[] segments;

        /// <summary>
        /// Filled by MEF composition, not assigned anywhere in this class.
        /// </summary>
        [Import]
        private ICollisionService collisionService;

        private ConnectionPointDocumentItem point;

        /// <summary>
        /// IsNearby tolerance for pre-updated visual points
        /// </summary>
        private const double VisualPointTolerance = 1.0;

        public PathFinderBehaviour(DrawingDocumentPage page)
        {
            var gridSize = page.Document.DocumentOptions.GridSize;
            var offset = new Point(page.SheetProperties.Margin.Left, page.SheetProperties.Margin.Top);
            PathCreator = new OrthogonalLinePath(
                1,
                gridSize,
                offset,
                page.SheetProperties.Size.Width,
                page.SheetProperties.Size.Height);
        }

        /// <summary>
        /// Chains to the page constructor to build PathCreator, then stores the cache; with the
        /// one-argument constructor, pathObstacleDataCache stays null.
        /// </summary>
        public PathFinderBehaviour(DrawingDocumentPage page, PathObstacleDataCache pathObstacleDataCache)
            : this(page)
        {
            this.pathObstacleDataCache = pathObstacleDataCache;
        }

        /// <summary>
        /// A path with at most one target counts as found, so a path just started by StartNewPath
        /// is not reported as lacking a route.
        /// </summary>
        public bool HasPath => PathCreator.HasPath || PathCreator.Targets.Count <= 1;

        public bool HasPathThroughObstacles => PathCreator.HasPathThroughObstacles;

        public bool IgnoreEndPointObstacle
        {
            get => PathCreator.IgnoreEndPointObstacle;
            set => PathCreator.IgnoreEndPointObstacle = value;
        }

        public bool IgnoreStartPointObstacle
        {
            get => PathCreator.IgnoreStartPointObstacle;
            set => PathCreator.IgnoreStartPointObstacle = value;
        }

        public bool IgnoreObstacles
        {
            get => PathCreator.IgnoreObstacles;
            set => PathCreator.IgnoreObstacles = value;
        }

        /// <summary>
        /// Uses the point before the second target when one exists, otherwise the start target.
        /// </summary>
        public Point LookFrom => PathCreator.PreSecondPoint?.Position ?? PathCreator.StartTarget.Position;

        public OrthogonalLinePath PathCreator { get; }

        public void AddStopPoint(Point position, Vector direction, bool skipObstaclesUpdate = false)
        {
            // With fewer than two targets, no merge is possible, and the point is simply appended
            // below.
            if (PathCreator.Targets.Count > 1)
            {
                var lastIndex = PathCreator.Targets.Count - 1;
                var lastButOne = PathCreator.Targets[lastIndex - 1].Position;
                var last = PathCreator.Targets[lastIndex].Position;

                // The point is dropped without change if the new position, or the current last
                // point, lies within 1.0 of the point before last.
                if (position.IsNearby(lastButOne, VisualPointTolerance)
                    || last.IsNearby(lastButOne, VisualPointTolerance))
                {
                    // New point is too close to lastButOne point.
                    // This can easily be server when pressing the mouse inside an existing segment
                    // and changes done in pathbuilder are stable.
                    // Let PathCreator to reroute in the next processing cycle.
                    return;
                }

                if (PathCreator.Targets.Count > 2)
                {
                    var lastButTwo = PathCreator.Targets[lastIndex - 2].Position;

                    // && binds tighter than ||, so this tests for a horizontal triple or a
                    // vertical triple. Example: lastButTwo (0,0), lastButOne (50,0), last (100,0)
                    // are collinear, so lastButOne moves to the new position and the target count
                    // stays the same.
                    if (last.IsOnHorizonalLine(lastButTwo, VisualPointTolerance)
                        && lastButOne.IsOnHorizonalLine(last, VisualPointTolerance)
                        || last.IsOnVerticalLine(lastButTwo, VisualPointTolerance)
                        && lastButOne.IsOnVerticalLine(last, VisualPointTolerance))
                    {
                        /* checking if last and lastButOne are placed in straight, allowing the vertex remains
                         * straight connecting lastButTwo and position
                         *
                         *            position
                         *                /
                         * *-------------*
                         * ^          last
                         * lastButTwo (at left or at below)
                         */
                        PathCreator.Targets[lastIndex - 1].Position = position;

                        // The target was moved in place rather than through AddTarget, so the path
                        // is invalidated explicitly.
                        PathCreator.Invalidate();
                        if (!skipObstaclesUpdate)
                        {
                            UpdateObstacles();
                        }
                        return;
                    }
                }
            }

            PathCreator.AddTarget(position, direction);
            if (!skipObstaclesUpdate)
            {
                UpdateObstacles();
            }
        }

        public void ApplyPathPoints(ConnectionDocumentItem item)
        {
            // Replaces the item's points with only the current route's corners.
            item.PathPoints = PathCreator.CornerPointItems;
        }

        public void ApplyPathPoints(ConnectionDocumentItem item, CornerPointItem[] initialPath)
        {
            // The initial path comes first, followed by the newly routed corners.
            CornerPointItem[] CornerPoints = CollectionHelper.Concat(initialPath, PathCreator.CornerPointItems);
            item.PathPoints = CornerPoints;
        }

        public CornerPointItem[] GetPath(bool isReversed, CornerPointItem[] initPath)
        {
            var completePath = CollectionHelper.Concat(initPath, PathCreator.CornerPointItems);

            var path = CollectionHelper.Empty<CornerPointItem>();

            // With fewer than two points the result stays empty, because the SubArray call would
            // get start 1 and a negative third argument.
            if (completePath.Length >= 2)
            {
                path = CollectionHelper.SubArray(completePath, 1, completePath.Length - 2);
            }

            if (isReversed)
            {
                // Reverses the trimmed array in place, for routes drawn from the other end.
                System.Array.Reverse(path);
            }

            return path;
        }

        /// <summary>
        /// Clones <see cref="PathCreator.StartTarget" /> with updated position and direction.
        /// </summary>
        /// <param name="position">Position of the new start target/</param>
        /// <param name="direction">Direction of the new start target.</param>
        public void MoveFirstStopPoint(Point position, Vector direction)
        {
            PathCreator.SetStartTarget(position, direction);
        }

        public void MoveLastStopPoint(Point position, Vector direction)
        {
            PathCreator.SetLastTarget(position, direction);
        }

        public void SetEditingItemToIgnoreObstacles(
            System.Collections.Generic.IEnumerable<ConnectionDocumentItem> segments,
            ConnectionPointDocumentItem point,
            bool skipObstaclesUpdate = false)
        {
            // ToArray takes a snapshot, so later changes to the caller's sequence are not seen.
            // The skip flag lets callers set several things and then call UpdateObstacles once.
            this.segments = segments.ToArray();
            this.point = point;
            if (!skipObstaclesUpdate)
            {
                UpdateObstacles();
            }
        }

        public void StartNewPath(Point position, Vector direction)
        {
            // Clears every earlier target; obstacles are not refreshed here.
            PathCreator.ClearTargets();
            PathCreator.AddTarget(position, direction);
        }

        public void UpdateObstacles()
        {
            // Uses whatever segments, point and cache are currently set; any of them may still be
            // null.
            GraphicConnectionHelper.UpdatePathObstacles(collisionService, segments, PathCreator, point, pathObstacleDataCache);
        }
    }
}
