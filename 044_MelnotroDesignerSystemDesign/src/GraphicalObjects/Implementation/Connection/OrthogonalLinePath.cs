using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection
{
    /// <summary>
    /// A stop point of an orthogonal path: where the path passes, and the direction it leaves
    /// there (for the first), arrives from (for the last: the path's last step runs against it) or
    /// none (Vectors.Empty) when any will do. Whoever changes one of a path's targets in place
    /// calls the path's Invalidate.
    /// </summary>
    public class PathTarget
    {
        public PathTarget(Point position, Vector direction)
        {
            Position = position;
            Direction = direction;
        }

        public Point Position { get; set; }

        public Vector Direction { get; set; }

        public PathTarget Clone() => new PathTarget(Position, Direction);
    }

    /// <summary>
    /// Routes a wire through its targets with horizontal and vertical segments only, on the page's
    /// grid (the targets' own coordinates are added to it), around the obstacles' bounds: the
    /// fewest bends first, then the shortest length. A wire leaves a target with a direction along
    /// it, and arrives at the last target against the last target's direction, for at least the
    /// given number of grid steps when it has room. When no route avoids the obstacles the path
    /// goes through them (HasPathThroughObstacles). The route is worked out again on the first
    /// read after any change.
    /// </summary>
    public class OrthogonalLinePath
    {
        private const double Epsilon = 1e-6;

        /// <summary>
        /// How many grid steps around the targets' box the router may go to get round obstacles.
        /// </summary>
        private const int SearchMarginInSteps = 12;

        /// <summary>
        /// A bend costs as much as this many grid steps of length.
        /// </summary>
        private const double BendCostInSteps = 4;

        private static readonly Vector[] Steps = { new Vector(1, 0), new Vector(-1, 0), new Vector(0, 1), new Vector(0, -1) };

        private readonly int exitSteps;
        private readonly double gridSize;
        private readonly Rect area;
        private readonly List<PathTarget> targets = new List<PathTarget>();

        private ObstacleData[] obstacles = Array.Empty<ObstacleData>();
        private bool ignoreObstacles;
        private bool ignoreStartPointObstacle;
        private bool ignoreEndPointObstacle;

        private bool isValid;
        private CornerPointItem[] cornerPointItems = Array.Empty<CornerPointItem>();
        private bool hasPath;
        private bool hasPathThroughObstacles;

        /// <param name="exitSteps">Grid steps a wire goes straight out of a target with a direction
        /// (and into the last one) before it may bend.</param>
        /// <param name="gridSize">The grid step; not positive means 1.</param>
        /// <param name="offset">The page corner the grid starts from.</param>
        /// <param name="width">The routing area's width from the offset.</param>
        /// <param name="height">The routing area's height from the offset.</param>
        public OrthogonalLinePath(int exitSteps, double gridSize, Point offset, double width, double height)
        {
            this.exitSteps = Math.Max(0, exitSteps);
            this.gridSize = gridSize > Epsilon ? gridSize : 1;
            area = new Rect(offset, new Size(Math.Max(0, width), Math.Max(0, height)));
        }

        public IReadOnlyList<PathTarget> Targets => targets;

        public PathTarget StartTarget => targets.Count > 0 ? targets[0] : null;

        public ObstacleData[] Obstacles
        {
            get => obstacles;
            set
            {
                obstacles = value ?? Array.Empty<ObstacleData>();
                Invalidate();
            }
        }

        public bool IgnoreObstacles
        {
            get => ignoreObstacles;
            set
            {
                ignoreObstacles = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The obstacles the first target stands in are passed through.
        /// </summary>
        public bool IgnoreStartPointObstacle
        {
            get => ignoreStartPointObstacle;
            set
            {
                ignoreStartPointObstacle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The obstacles the last target stands in are passed through.
        /// </summary>
        public bool IgnoreEndPointObstacle
        {
            get => ignoreEndPointObstacle;
            set
            {
                ignoreEndPointObstacle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// True when there are two targets or more and a route joins them (around the obstacles
        /// or, failing that, through them).
        /// </summary>
        public bool HasPath
        {
            get
            {
                EnsureRoute();
                return hasPath;
            }
        }

        /// <summary>
        /// True when the route could only be found through obstacles.
        /// </summary>
        public bool HasPathThroughObstacles
        {
            get
            {
                EnsureRoute();
                return hasPathThroughObstacles;
            }
        }

        /// <summary>
        /// The route's points from the first target to the last, the targets included, each with
        /// the direction the route leaves it (the last one: the direction it arrives in). With
        /// fewer than two targets, the targets themselves.
        /// </summary>
        public CornerPointItem[] CornerPointItems
        {
            get
            {
                EnsureRoute();
                return cornerPointItems.Select(c => new CornerPointItem { Position = c.Position, Direction = c.Direction }).ToArray();
            }
        }

        /// <summary>
        /// The route's point before its last one (where the route is seen from at its end); null
        /// when the route has fewer than two points.
        /// </summary>
        public CornerPointItem PreSecondPoint
        {
            get
            {
                EnsureRoute();
                return cornerPointItems.Length >= 2 ? cornerPointItems[cornerPointItems.Length - 2] : null;
            }
        }

        /// <summary>
        /// The direction the route arrives at its last point in; empty without a route.
        /// </summary>
        public Vector LastDirection
        {
            get
            {
                EnsureRoute();
                return cornerPointItems.Length >= 2 ? cornerPointItems[cornerPointItems.Length - 1].Direction : new Vector(0, 0);
            }
        }

        public void AddTarget(Point position, Vector direction)
        {
            targets.Add(new PathTarget(position, direction));
            Invalidate();
        }

        /// <summary>
        /// Replaces the first target with a copy at the given position and direction (or adds it).
        /// </summary>
        public void SetStartTarget(Point position, Vector direction)
        {
            var target = new PathTarget(position, direction);
            if (targets.Count == 0)
                targets.Add(target);
            else
                targets[0] = target;
            Invalidate();
        }

        /// <summary>
        /// Replaces the last target with one at the given position and direction; with a single
        /// target (or none), adds it.
        /// </summary>
        public void SetLastTarget(Point position, Vector direction)
        {
            var target = new PathTarget(position, direction);
            if (targets.Count < 2)
                targets.Add(target);
            else
                targets[targets.Count - 1] = target;
            Invalidate();
        }

        public void ClearTargets()
        {
            targets.Clear();
            Invalidate();
        }

        /// <summary>
        /// Makes the next read route again (after a target was changed in place).
        /// </summary>
        public void Invalidate()
        {
            isValid = false;
        }

        private void EnsureRoute()
        {
            if (isValid)
                return;

            isValid = true;
            hasPath = false;
            hasPathThroughObstacles = false;

            if (targets.Count < 2)
            {
                cornerPointItems = targets.Select(t => new CornerPointItem { Position = t.Position, Direction = Axis(t.Direction) }).ToArray();
                return;
            }

            var points = new List<Point> { targets[0].Position };
            for (int i = 0; i + 1 < targets.Count; i++)
            {
                var from = targets[i];
                var to = targets[i + 1];
                bool isLast = i + 2 == targets.Count;
                Vector leave = i == 0 ? Axis(from.Direction) : new Vector(0, 0);
                Vector arrive = isLast ? -Axis(to.Direction) : new Vector(0, 0);

                List<Point> leg = null;
                if (!ignoreObstacles)
                {
                    var legObstacles = SelectObstacles(i == 0, isLast);
                    leg = Route(from.Position, leave, to.Position, arrive, legObstacles);
                }
                else
                {
                    leg = Route(from.Position, leave, to.Position, arrive, Array.Empty<ObstacleData>());
                }

                if (leg is null)
                {
                    hasPathThroughObstacles = true;
                    leg = Route(from.Position, leave, to.Position, arrive, Array.Empty<ObstacleData>()) ?? Straight(from.Position, leave, to.Position);
                }

                points.AddRange(leg.Skip(1));
            }

            hasPath = true;
            cornerPointItems = ToCornerPoints(Simplify(points));
        }

        /// <summary>
        /// The obstacles a leg must go round: all but those its first or last target stands in,
        /// when those are to be ignored.
        /// </summary>
        private ObstacleData[] SelectObstacles(bool isFirstLeg, bool isLastLeg)
        {
            var start = targets[0].Position;
            var end = targets[targets.Count - 1].Position;
            return obstacles
                .Where(o => o != null && !o.Bounds.IsEmpty)
                .Where(o => !(isFirstLeg && ignoreStartPointObstacle && Contains(o.Bounds, start)))
                .Where(o => !(isLastLeg && ignoreEndPointObstacle && Contains(o.Bounds, end)))
                .ToArray();
        }

        /// <summary>
        /// The shortest route by bends, then length, from one point to another on the grid lines
        /// through both; null when the obstacles leave none.
        /// </summary>
        private List<Point> Route(Point from, Vector leave, Point to, Vector arrive, ObstacleData[] legObstacles)
        {
            // The route leaves and arrives straight for exitSteps grid steps when it has a
            // direction there; those stubs are fixed, the search joins their ends.
            var head = new List<Point> { from };
            var tail = new List<Point> { to };
            Point searchFrom = from;
            Point searchTo = to;
            if (leave.Length > Epsilon && exitSteps > 0)
            {
                var stub = from + leave * (exitSteps * gridSize);
                if (!Blocked(from, stub, legObstacles))
                {
                    head.Add(stub);
                    searchFrom = stub;
                }
            }

            if (arrive.Length > Epsilon && exitSteps > 0)
            {
                var stub = to - arrive * (exitSteps * gridSize);
                if (!Blocked(stub, to, legObstacles))
                {
                    tail.Insert(0, stub);
                    searchTo = stub;
                }
            }

            var middle = Search(searchFrom, searchFrom == from ? leave : new Vector(0, 0), searchTo, searchTo == to ? arrive : new Vector(0, 0), legObstacles);
            if (middle is null)
                return null;

            var route = new List<Point>(head);
            route.AddRange(middle.Skip(1));
            route.AddRange(tail.Skip(1));
            return route;
        }

        /// <summary>
        /// A* over the grid lines of a window round both points (the page area, widened to take
        /// both points in), in states of a node and the direction it was reached in.
        /// </summary>
        private List<Point> Search(Point from, Vector leave, Point to, Vector arrive, ObstacleData[] legObstacles)
        {
            if (Near(from, to))
                return new List<Point> { from, to };

            var xs = GridLines(Math.Min(from.X, to.X), Math.Max(from.X, to.X), area.Left, area.Right, from.X, to.X);
            var ys = GridLines(Math.Min(from.Y, to.Y), Math.Max(from.Y, to.Y), area.Top, area.Bottom, from.Y, to.Y);
            int startX = IndexOf(xs, from.X), startY = IndexOf(ys, from.Y);
            // Only the obstacles over the search window can block a step.
            var window = new Rect(new Point(xs[0], ys[0]), new Point(xs[xs.Count - 1], ys[ys.Count - 1]));
            legObstacles = legObstacles.Where(o => o.Bounds.IntersectsWith(window)).ToArray();
            int endX = IndexOf(xs, to.X), endY = IndexOf(ys, to.Y);

            double bendCost = BendCostInSteps * gridSize;
            var best = new Dictionary<(int, int, int), double>();
            var cameFrom = new Dictionary<(int, int, int), (int, int, int)>();
            var open = new SortedSet<(double, long, int, int, int)>();
            long order = 0;

            for (int d = 0; d < Steps.Length; d++)
            {
                // A direction to leave in allows only that first step.
                if (leave.Length > Epsilon && Steps[d] != leave)
                    continue;
                var state = (startX, startY, d);
                best[state] = 0;
                open.Add((Heuristic(from, to), order++, startX, startY, d));
            }

            // The start is pushed once for each direction it may be taken as having, and the first
            // step from it costs no bend.
            while (open.Count > 0)
            {
                var current = open.Min;
                open.Remove(current);
                var (_, _, cx, cy, cd) = current;
                var state = (cx, cy, cd);
                double cost = best[state];

                if (cx == endX && cy == endY && (arrive.Length <= Epsilon || Steps[cd] == arrive) && best.ContainsKey(state) && cameFrom.ContainsKey(state))
                {
                    return Rebuild(state, cameFrom, xs, ys);
                }

                bool isStart = cx == startX && cy == startY && !cameFrom.ContainsKey(state);
                for (int d = 0; d < Steps.Length; d++)
                {
                    if (Steps[d] == -Steps[cd])
                        continue;

                    // The first step goes the way to leave in, when there is one.
                    if (isStart && leave.Length > Epsilon && Steps[d] != leave)
                        continue;

                    int nx = cx + (int)Steps[d].X;
                    int ny = cy + (int)Steps[d].Y;
                    if (nx < 0 || ny < 0 || nx >= xs.Count || ny >= ys.Count)
                        continue;

                    var a = new Point(xs[cx], ys[cy]);
                    var b = new Point(xs[nx], ys[ny]);
                    if (Blocked(a, b, legObstacles))
                        continue;

                    double next = cost + (b - a).Length + (d != cd && !isStart ? bendCost : 0);
                    var nextState = (nx, ny, d);
                    if (best.TryGetValue(nextState, out var known) && known <= next + Epsilon)
                        continue;

                    best[nextState] = next;
                    cameFrom[nextState] = state;
                    open.Add((next + Heuristic(b, to), order++, nx, ny, d));
                }
            }

            return null;
        }

        private double Heuristic(Point a, Point b) => Math.Abs(a.X - b.X) + Math.Abs(a.Y - b.Y);

        private static List<Point> Rebuild((int, int, int) state, Dictionary<(int, int, int), (int, int, int)> cameFrom, List<double> xs, List<double> ys)
        {
            var points = new List<Point>();
            var current = state;
            points.Add(new Point(xs[current.Item1], ys[current.Item2]));
            while (cameFrom.TryGetValue(current, out var previous))
            {
                current = previous;
                points.Add(new Point(xs[current.Item1], ys[current.Item2]));
            }

            points.Reverse();
            return points;
        }

        /// <summary>
        /// The grid lines (from the area's corner, one step apart) from the margin below the lower
        /// value to the margin above the higher one, kept inside the area where the values are,
        /// with the given values themselves added.
        /// </summary>
        private List<double> GridLines(double low, double high, double areaLow, double areaHigh, params double[] exact)
        {
            double margin = SearchMarginInSteps * gridSize;
            double from = low - margin;
            double to = high + margin;
            if (areaHigh > areaLow)
            {
                from = Math.Max(from, Math.Min(areaLow, low));
                to = Math.Min(to, Math.Max(areaHigh, high));
            }

            double origin = double.IsInfinity(areaLow) ? 0 : areaLow;
            var lines = new List<double>();
            double first = origin + Math.Ceiling((from - origin) / gridSize - Epsilon) * gridSize;
            for (double v = first; v <= to + Epsilon; v += gridSize)
            {
                lines.Add(v);
            }

            lines.AddRange(exact);
            lines.Sort();
            var distinct = new List<double>();
            foreach (var v in lines)
            {
                if (distinct.Count == 0 || v - distinct[distinct.Count - 1] > Epsilon)
                    distinct.Add(v);
            }

            return distinct;
        }

        private static int IndexOf(List<double> lines, double value)
        {
            int best = 0;
            for (int i = 1; i < lines.Count; i++)
            {
                if (Math.Abs(lines[i] - value) < Math.Abs(lines[best] - value))
                    best = i;
            }

            return best;
        }

        /// <summary>
        /// True when the segment runs through an obstacle's inside (its edges are free) in a
        /// direction the obstacle does not let a wire walk along.
        /// </summary>
        private static bool Blocked(Point a, Point b, ObstacleData[] legObstacles)
        {
            bool horizontal = Math.Abs(a.Y - b.Y) < Epsilon;
            foreach (var obstacle in legObstacles)
            {
                if (horizontal ? obstacle.IsWalkableHorizontal : obstacle.IsWalkableVertical)
                    continue;

                var r = obstacle.Bounds;
                if (horizontal)
                {
                    if (a.Y > r.Top + Epsilon && a.Y < r.Bottom - Epsilon &&
                        Math.Max(a.X, b.X) > r.Left + Epsilon && Math.Min(a.X, b.X) < r.Right - Epsilon)
                        return true;
                }
                else
                {
                    if (a.X > r.Left + Epsilon && a.X < r.Right - Epsilon &&
                        Math.Max(a.Y, b.Y) > r.Top + Epsilon && Math.Min(a.Y, b.Y) < r.Bottom - Epsilon)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The route with one bend (or none) when even the empty page gives none: along the
        /// direction to leave in first when there is one.
        /// </summary>
        private static List<Point> Straight(Point from, Vector leave, Point to)
        {
            var points = new List<Point> { from };
            bool verticalFirst = Math.Abs(leave.Y) > Epsilon;
            var corner = verticalFirst ? new Point(from.X, to.Y) : new Point(to.X, from.Y);
            if (!Near(corner, from) && !Near(corner, to))
                points.Add(corner);
            points.Add(to);
            return points;
        }

        /// <summary>
        /// Drops repeated points and the points in the middle of a straight run; the targets' own
        /// points are kept only where the route bends or ends.
        /// </summary>
        private static List<Point> Simplify(List<Point> points)
        {
            var result = new List<Point>();
            foreach (var p in points)
            {
                if (result.Count > 0 && Near(result[result.Count - 1], p))
                    continue;

                if (result.Count >= 2)
                {
                    var a = result[result.Count - 2];
                    var b = result[result.Count - 1];
                    bool straight = (Math.Abs(a.X - b.X) < Epsilon && Math.Abs(b.X - p.X) < Epsilon) ||
                                    (Math.Abs(a.Y - b.Y) < Epsilon && Math.Abs(b.Y - p.Y) < Epsilon);
                    bool turnsBack = straight && Vector.Multiply(b - a, p - b) < 0;
                    if (straight && !turnsBack)
                        result.RemoveAt(result.Count - 1);
                }

                result.Add(p);
            }

            return result;
        }

        private static CornerPointItem[] ToCornerPoints(List<Point> points)
        {
            var items = new CornerPointItem[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                Vector direction = i + 1 < points.Count
                    ? Axis(points[i + 1] - points[i])
                    : (i > 0 ? Axis(points[i] - points[i - 1]) : new Vector(0, 0));
                items[i] = new CornerPointItem { Position = points[i], Direction = direction };
            }

            return items;
        }

        /// <summary>
        /// The unit step along the vector's longer axis; empty for an empty vector.
        /// </summary>
        private static Vector Axis(Vector v)
        {
            if (Math.Abs(v.X) < Epsilon && Math.Abs(v.Y) < Epsilon)
                return new Vector(0, 0);
            return Math.Abs(v.X) >= Math.Abs(v.Y) ? new Vector(Math.Sign(v.X), 0) : new Vector(0, Math.Sign(v.Y));
        }

        private static bool Contains(Rect r, Point p) =>
            p.X >= r.Left - Epsilon && p.X <= r.Right + Epsilon && p.Y >= r.Top - Epsilon && p.Y <= r.Bottom + Epsilon;

        private static bool Near(Point a, Point b) => Math.Abs(a.X - b.X) < Epsilon && Math.Abs(a.Y - b.Y) < Epsilon;
    }
}
