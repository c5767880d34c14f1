/*
 * Finds a low-cost orthogonal path between two canvas points with a best-first search. Find seeds
 * a priority queue with first steps, Search pops the cheapest node and expands it, and Move prices
 * each step and records, per point in the shared Solutions table, the best value and the direction
 * it was reached from. RecoverSolution then walks back from the destination along those stored
 * directions and drops the middle points of straight runs. The queue, the table and the endpoint
 * fields are instance state that Find resets and overwrites, so one instance runs one search at a
 * time.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using NLog;
using Rt_Schematic;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Layer2Base.Router
{
    public sealed class RouterPathSearch
    {
        private readonly IRouteCanvas canvas;
        private readonly ObstacleCollection obstacles;
        private Point locationSrc;
        private Point locationDst;
        private Orientations orientationDest;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the best cost and arriving direction for each grid point; Move writes it before a
        /// node is queued, and Search and RecoverSolution read it.
        /// </summary>
        private readonly Solutions solutions = new Solutions();
        private readonly PriorityQueue<QueueNode> queue = new PriorityQueue<QueueNode>(262144);
        /// <summary>
        /// Step offsets indexed by the side's int value; a bottom step adds one grid unit to Y and
        /// a top step subtracts one.
        /// </summary>
        private readonly int[] moveX = new int[4];
        private readonly int[] moveY = new int[4];

        public RouterPathSearch(IRouteCanvas canvas, ObstacleCollection obstacles)
        {
            this.canvas = canvas;
            this.obstacles = obstacles;
            moveX[(int)TLeftRightSide.eRightSide] = canvas.Grid;
            moveX[(int)TLeftRightSide.eLeftSide] = -canvas.Grid;
            moveX[(int)TLeftRightSide.eBottomSide] = 0;
            moveX[(int)TLeftRightSide.eTopSide] = 0;
            moveY[(int)TLeftRightSide.eRightSide] = 0;
            moveY[(int)TLeftRightSide.eLeftSide] = 0;
            moveY[(int)TLeftRightSide.eBottomSide] = canvas.Grid;
            moveY[(int)TLeftRightSide.eTopSide] = -canvas.Grid;
        }

        private void Enqueue(PriorityQueue<QueueNode> q, QueueNode move)
        {
            q.Enqueue(move, move.Value);
        }

        /// <summary>
        /// Move returns null when the target point already has a cheaper recorded cost, so the seed
        /// steps go through this null check.
        /// </summary>
        private void EnqueueCheck(PriorityQueue<QueueNode> q, QueueNode move)
        {
            if (move != null)
            {
                q.Enqueue(move, move.Value);
            }
        }

        /// <summary>
        /// Distance in whole grid steps, truncated: (0,0) to (30,20) on a grid of 10 gives 5.
        /// </summary>
        private int ManhattanDistance(Point p1, Point p2)
        {
            return (Math.Abs(p1.X - p2.X) + Math.Abs(p1.Y - p2.Y)) / canvas.Grid;
        }

        // no grid correction
        private int ManhattanDistanceSimple(Point p1, Point p2)
        {
            return Math.Abs(p1.X - p2.X) + Math.Abs(p1.Y - p2.Y);
        }

        /// <summary>
        /// Estimates the best score: the grid distance alone when the two sides face each other on
        /// one line and the first side points toward the second point, otherwise one
        /// DirectionChangeFee more. With grid 10, (0,0) facing right to (50,0) facing left gives 5;
        /// moving the second point to (50,10) gives 6 + 5 = 11.
        /// </summary>
        public int PossibleBestSolutionScore(Point location1, TLeftRightSide orientation1, Point location2, TLeftRightSide orientation2)
        {
            var dist = ManhattanDistance(location1, location2);
            if (Melnotro.Sch.DataModel.Utils.RtUtilEx.GetOppositeSide(orientation1) == orientation2)
            {
                if (location1.Y == location2.Y)
                {
                    if (orientation1 == TLeftRightSide.eRightSide && location1.X <= location2.X ||
                        orientation1 == TLeftRightSide.eLeftSide && location1.X >= location2.X)
                    {
                        return dist;
                    }
                }
                else if (location1.X == location2.X)
                {
                    if (orientation1 == TLeftRightSide.eBottomSide && location1.Y <= location2.Y ||
                        orientation1 == TLeftRightSide.eTopSide && location1.Y >= location2.Y)
                    {
                        return dist;
                    }
                }
            }
            return dist + RouterConfig.DirectionChangeFee;
        }

        /// <summary>
        /// Returns an empty RoutePath when either point is outside the canvas or both are the same
        /// point; eAny is rejected for either end.
        /// </summary>
        public RoutePath Find(Point location1, Orientations orientation1, Point location2, Orientations orientation2)
        {
            if (orientation1 == Orientations.eAny)
            {
                throw new ArgumentException("Orientation = eAny", "orientation1");
            }
            if (orientation2 == Orientations.eAny)
            {
                throw new ArgumentException("Orientation = eAny", "orientation2");
            }
            if (!this.canvas.IsInRange(location1.X, location1.Y) || !this.canvas.IsInRange(location2.X, location2.Y) || location1.Equals(location2))
            {
                return new RoutePath();
            }

            locationSrc = location1;
            locationDst = location2;
            // The final step into the destination must head opposite to the destination's side;
            // Move compares each arrival against this.
            orientationDest = orientation2.Opposite();
            obstacles.Reset(location1.X, location1.Y);
            obstacles.Reset(location2.X, location2.Y);
            // The queue and the table are reused across calls, so both are emptied before seeding.
            queue.Clear();
            solutions.Clear();
            // Each allowed start direction gets one straight step from cost 0 and two
            // perpendicular steps. The perpendicular steps start from PinEntryOrientationFee
            // unless source and destination share the coordinate that lets that turn head straight
            // at the target; for example, leaving a right-facing pin upward or downward skips that
            // fee when both X values match.
            foreach (TLeftRightSide direction in orientation1.GetDirections())
            {
                QueueNode node = new QueueNode(locationSrc.X, locationSrc.Y, 0, direction, false);
                QueueNode node2 = new QueueNode(locationSrc.X, locationSrc.Y, RouterConfig.PinEntryOrientationFee, direction, false);
                EnqueueCheck(queue, Move(node, direction));
                if (direction.IsHorizontal())
                {
                    QueueNode node3 = locationSrc.X == locationDst.X ? node : node2;
                    EnqueueCheck(queue, Move(node3, TLeftRightSide.eBottomSide));
                    EnqueueCheck(queue, Move(node3, TLeftRightSide.eTopSide));
                }
                else
                {
                    QueueNode node4 = locationSrc.Y == locationDst.Y ? node : node2;
                    EnqueueCheck(queue, Move(node4, TLeftRightSide.eRightSide));
                    EnqueueCheck(queue, Move(node4, TLeftRightSide.eLeftSide));
                }
            }
            // After Search, every point on the best path holds the direction of the step that
            // entered it.
            Search();
            if (RouterConfig.ShowGraphEdges)
            {
                RouterUtils.AddSolution($"{location1}--{location2}", solutions);
            }
            return RecoverSolution(location1, location2, true);
        }

        /// <summary>
        /// Walks back from the destination by stepping opposite to each point's stored direction
        /// until it reaches the source, then reverses the list. With merge on, the middle point of
        /// every three collinear points is removed, scanning from the end so earlier indices stay
        /// valid: (0,0),(10,0),(20,0),(20,10) becomes (0,0),(20,0),(20,10). The path's score is the
        /// destination's recorded value.
        /// </summary>
        private RoutePath RecoverSolution(Point srcLocation, Point dstLocation, bool merge = true)
        {
            List<Point> recovered = new List<Point> { dstLocation };
            Point current = dstLocation;
            while (current != srcLocation)
            {
                int direction = (int)Melnotro.Sch.DataModel.Utils.RtUtilEx.GetOppositeSide(solutions.Get(current.X, current.Y).Direction);
                current = new Point(current.X + moveX[direction], current.Y + moveY[direction]);
                recovered.Add(current);
            }
            recovered.Reverse();
            if (merge)
            {
                for (int i = recovered.Count - 3; i >= 0; i--)
                {
                    if (recovered[i].X != recovered[i + 1].X || recovered[i + 1].X != recovered[i + 2].X)
                    {
                        if (recovered[i].Y != recovered[i + 1].Y || recovered[i + 1].Y != recovered[i + 2].Y)
                        {
                            continue;
                        }
                    }
                    recovered.RemoveAt(i + 1);
                }
            }
            return new RoutePath(recovered, solutions.Get(dstLocation.X, dstLocation.Y).Value);
        }

        /// <summary>
        /// Queue entry for one step: Value is both the accumulated cost and the queue priority, and
        /// FirstTurnDone tells Move whether the path has already turned once.
        /// </summary>
        private class QueueNode : PriorityQueueNode
        {
            public int X { get; }
            public int Y { get; }
            public int Value { get; }
            public TLeftRightSide Direction { get; }
            public bool FirstTurnDone { get; }

            public QueueNode(int x, int y, int value, TLeftRightSide direction, bool firstTurnDone)
            {
                X = x;
                Y = y;
                Value = value;
                Direction = direction;
                FirstTurnDone = firstTurnDone;
            }
        }

        private void Search()
        {
            Solution solutionDst = solutions.Get(locationDst.X, locationDst.Y);
            int countSearched = 0;
            while (queue.Count != 0)
            {
                QueueNode current = queue.Dequeue();
                countSearched++;
                Solution solution = solutions.Get(current.X, current.Y);
                // Move has already written this node's value, so equality is the usual case; a
                // later, cheaper write makes this node stale and it is skipped. Nodes that cost at
                // least the best value recorded so far at the destination are pruned, and because
                // solutionDst is the live table entry, this bound tightens once the destination is
                // reached.
                if (solution.Value >= current.Value && current.Value < solutionDst.Value)
                {
                    solution.Direction = current.Direction;
                    solution.Value = current.Value;
                    foreach (TLeftRightSide direction in Enum.GetValues(typeof(TLeftRightSide)))
                    {
                        // Expands in every direction except straight back.
                        if (direction != Melnotro.Sch.DataModel.Utils.RtUtilEx.GetOppositeSide(current.Direction))
                        {
                            var moved = Move(current, direction);
                            if (moved != null && canvas.IsInRange(moved.X, moved.Y))
                            {
                                Enqueue(queue, moved);
                            }
                        }
                    }
                }
            }
            // Logs the number of dequeued nodes once per search.
            Logger.Warn("search positions count: {0}", countSearched);
        }

        /// <summary>
        /// Prices one grid step from node in the given direction and returns the new node, or null
        /// when the target point already has a lower recorded cost. On success the target's value
        /// and direction are written at once; an equal cost is accepted and overwrites the
        /// direction.
        /// </summary>
        private QueueNode Move(QueueNode node, TLeftRightSide direction)
        {
            int value = node.Value;
            bool firstTurnDone = node.FirstTurnDone;
            if (direction != node.Direction)
            {
                // A turn costs IntersectConnectionPointFee at a point with a connection, otherwise
                // DirectionChangeFee.
                value += obstacles.GetConnection(node.X, node.Y) != 0 ? RouterConfig.IntersectConnectionPointFee : RouterConfig.DirectionChangeFee;
                // On the first turn only, heading toward the farther canvas edge costs
                // MoveStepAboveOptimal more: with MinX 0, MaxX 100 and X 30, turning right costs 1
                // extra and turning left does not.
                if (!firstTurnDone)
                {
                    switch (direction)
                    {
                        case TLeftRightSide.eRightSide:
                            if (node.X - canvas.MinX < canvas.MaxX - node.X) value += RouterConfig.MoveStepAboveOptimal;
                            break;
                        case TLeftRightSide.eLeftSide:
                            if (node.X - canvas.MinX > canvas.MaxX - node.X) value += RouterConfig.MoveStepAboveOptimal;
                            break;
                        case TLeftRightSide.eBottomSide:
                            if (node.Y - canvas.MinY < canvas.MaxY - node.Y) value += RouterConfig.MoveStepAboveOptimal;
                            break;
                        case TLeftRightSide.eTopSide:
                            if (node.Y - canvas.MinY > canvas.MaxY - node.Y) value += RouterConfig.MoveStepAboveOptimal;
                            break;
                    }
                    firstTurnDone = true;
                }
            }
            int currentDistance = ManhattanDistanceSimple(new Point(node.X, node.Y), locationDst);
            int newX = node.X + moveX[(int)direction];
            int newY = node.Y + moveY[(int)direction];
            // The obstacle cost is read at the target point, not at the point being left.
            value += obstacles.Get(newX, newY);
            int nextDistance = ManhattanDistanceSimple(new Point(newX, newY), locationDst);
            value += 1;    // move step
            // A step that does not move away from the destination nets zero (+1 then −1), while
            // one that moves away nets +2; a tie counts as closer.
            value += currentDistance < nextDistance ? 1 : -1; // mark the closer point

            // last segment and last angle
            if (newX == locationDst.X && newY == locationDst.Y)
            {
                // Arriving in a direction outside orientationDest adds PinEntryOrientationFee,
                // unless the path never turned.
                value += orientationDest.HasFlag(direction.Convert()) || !firstTurnDone ? 0 : RouterConfig.PinEntryOrientationFee;
            }

            Solution newSolution = solutions.Get(newX, newY);
            if (newSolution.Value < value)
            {
                return null;
            }
            newSolution.Value = value;
            newSolution.Direction = direction;
            return new QueueNode(newX, newY, value, direction, firstTurnDone);
        }
    }
}
