/*
 * Finds an orthogonal route on a rectangular grid between StartPoint and EndPoint that prefers few
 * turns, using a best-first, A*-style search. Field holds a per-cell mask saying whether
 * horizontal and/or vertical movement is allowed; callers shape it through RestrictWalk and
 * AllowWalk and set the endpoints with TrySetPathKeyPoints, which converts and clamps coordinates
 * through the injected converter. FindPath seeds AStarPriorityQueue with the start, repeatedly
 * expands the lowest-weight node through ExpandNode and AddNode, which record each cell's length,
 * turn count and back directions in reachedNodes, and finally WalkBack turns those back directions
 * into a list of corner points. reachedNodes and the queue are instance state rebuilt by every
 * FindPath call.
 */
using System;
using System.Collections.Generic;
using System.Windows;

// ReSharper disable once CheckNamespace
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection
{
    public class AStarMinimumCornersSearch
    {
        /// <summary>
        /// Mutable integer grid coordinate used as the key of reachedNodes, so equality and hashing
        /// go by X and Y rather than by reference.
        /// </summary>
        public class Point
        {
            public Point(int x, int y)
            {
                X = x;
                Y = y;
            }

            public int X;

            public int Y;

            public override bool Equals(object obj)
            {
                Point p = (Point) obj;
                return p.X == X && p.Y == Y;
            }

            public override int GetHashCode()
            {
                // Packs both coordinates into one number, for example (3,7) gives 3007, so equal
                // points always hash alike.
                return (int) (X * 1000 + Y);
            }

            /// <summary>
            /// Shifts this instance in place by one step; WalkBack uses this to slide the newest
            /// corner along a straight run.
            /// </summary>
            public void Move(BearingDir b)
            {
                X += b.X;
                Y += b.Y;
            }

            /// <summary>
            /// Returns a new neighbour one step away and leaves this point unchanged.
            /// </summary>
            public Point Next(BearingDir b)
            {
                return new Point(X + b.X, Y + b.Y);
            }
        }

        /// <summary>
        /// One of four unit steps: X and Y are the grid delta, Dir is the axis bit Field checks (0
        /// for Left and Right, 1 for Up and Down), and Index is the bearing's position in the
        /// bearings array and its bit in NodeData.Prev.
        /// </summary>
        public class BearingDir
        {
            public static BearingDir Down = new BearingDir {X = 0, Y = -1, Dir = 1, Index = 0};
            public static BearingDir Left = new BearingDir {X = -1, Y = 0, Dir = 0, Index = 1};
            public static BearingDir Up = new BearingDir {X = 0, Y = 1, Dir = 1, Index = 2};
            public static BearingDir Right = new BearingDir {X = 1, Y = 0, Dir = 0, Index = 3};
            /// <summary>
            /// Indexed by Index, so Down (0) maps to Up, Left (1) to Right, Up (2) to Down and
            /// Right (3) to Left; static initializers run in textual order, so the four instances
            /// already exist when this array is built.
            /// </summary>
            private static BearingDir[] opposites = new[] {Up, Right, Down, Left};
            public int X, Y, Dir, Index;

            public BearingDir GetOpposite()
            {
                return opposites[Index];
            }
        }

        /// <summary>
        /// Same order as each bearing's Index, so bearings[i].Index equals i; this order also
        /// decides which back direction WalkBack takes first when several are recorded.
        /// </summary>
        private static readonly BearingDir[] bearings = new[]
        {
            BearingDir.Down, BearingDir.Left,
            BearingDir.Up, BearingDir.Right
        };

        private Field field;
        private IPathAlgorithmPointConverter<Point> converter;
        /// <summary>
        /// Best known length, turns and back directions per reached cell for the current search;
        /// cleared at the start of each FindPath.
        /// </summary>
        private Dictionary<Point, NodeData> reachedNodes = new Dictionary<Point, NodeData>();
        private AStarPriorityQueue queue;
        /// <summary>
        /// Largest value of the queue's MaxLenght counter seen across FindPath calls on this
        /// instance.
        /// </summary>
        private int maxLength;

        public AStarMinimumCornersSearch(int sizeX, int sizeY, IPathAlgorithmPointConverter<Point> converter)
        {
            field = new Field(sizeX, sizeY);
            this.converter = converter;
        }

        public Point EndPoint { get; set; }
        public Point StartPoint { get; set; }
        public int StartTurns { get; set; }

        public Field PathField => field;

        /// <summary>
        /// Bit values stored per Field cell: bit 0 allows horizontal movement, bit 1 vertical
        /// movement, so Allowed is 3 and Restricted is 0.
        /// </summary>
        private static class Cell
        {
            public const int Restricted = 0;
            public const int AllowedHorizontal = 1;
            public const int AllowedVertical = 2;
            public const int Allowed = AllowedHorizontal | AllowedVertical;

            public static int CanGoDir = Allowed;

            public static void Allow()
            {
                CanGoDir = Allowed;
            }

            public static void Restrict()
            {
                CanGoDir = Restricted;
            }

            public static void Restrict(int dir)
            {
                CanGoDir = CanGoDir & (1 << (1 - dir));
            }
        }

        /// <summary>
        /// Row-major grid of Cell masks with cell (x,y) at y*sizeX+x; in a 4x3 field cell (2,1) is
        /// index 6.
        /// </summary>
        public class Field
        {
            private readonly int[] cells;
            private readonly int sizeX, sizeY;

            public Field(int sizeX, int sizeY)
            {
                this.sizeX = sizeX;
                this.sizeY = sizeY;
                cells = new int[sizeX * sizeY];
                ClearField();
            }

            public int SizeX => sizeX;

            public int SizeY => sizeY;

            public void ClearField()
            {
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = Cell.Allowed;
                }
            }

            /// <summary>
            /// Tests the axis bit for dir (0 horizontal, 1 vertical); any coordinate outside the
            /// field reports false, which is what keeps ExpandNode inside the grid.
            /// </summary>
            public bool GetAllowDir(int x, int y, int dir)
            {
                if (!InField(x, y))
                {
                    return false;
                }

                return (cells[y * sizeX + x] & (1 << dir)) > 0;
            }

            public int GetCell(int x, int y)
            {
                CheckXY(x, y);
                return cells[y * sizeX + x];
            }

            public void Allow(int x, int y)
            {
                if (!InField(x, y))
                {
                    return;
                }

                cells[y * sizeX + x] = Cell.Allowed;
            }

            public void Restrict(int x, int y)
            {
                if (!InField(x, y))
                {
                    return;
                }

                cells[y * sizeX + x] = Cell.Restricted;
            }

            /// <summary>
            /// Keeps only the other axis's bit: dir 0 masks with 2, clearing horizontal movement
            /// and leaving vertical movement as it was.
            /// </summary>
            public void RestrictAllowDir(int x, int y, int dir)
            {
                if (!InField(x, y))
                {
                    return;
                }

                int index = y * sizeX + x;
                cells[index] = cells[index] & (1 << (1 - dir));
            }

            private void CheckXY(int x, int y)
            {
            }

            public bool InField(int x, int y)
            {
                return x >= 0 && x < sizeX && y >= 0 && y < sizeY;
            }
        }

        public bool IsOutside(Point point)
        {
            return !field.InField(point.X, point.Y);
        }

        /// <summary>
        /// Clamps into 0..maxValue-1; with maxValue 10, -3 becomes 0 and 12 becomes 9.
        /// </summary>
        private int GetClipValue(int value, int maxValue)
        {
            int result = value;
            if (result < 0)
                result = 0;
            if (result >= maxValue)
                result = maxValue - 1;
            return result;
        }

        /// <summary>
        /// Both points are stored even when clamped; false only reports that at least one of them
        /// lay outside the field.
        /// </summary>
        public bool TrySetPathKeyPoints(System.Windows.Point startPoint, System.Windows.Point endPoint)
        {
            var isClipped = false;
            StartPoint = ClipPoint(converter.ConvertTo(startPoint), ref isClipped);
            EndPoint = ClipPoint(converter.ConvertTo(endPoint), ref isClipped);
            return !isClipped;
        }

        private Point GetClipPoint(Point point)
        {
            int x = GetClipValue(point.X, PathField.SizeX);
            int y = GetClipValue(point.Y, PathField.SizeY);
            return new Point(x, y);
        }

        /// <summary>
        /// Blocks one movement axis at a cell, whereas the private Point overload blocks both axes
        /// and AllowWalk restores both.
        /// </summary>
        public void RestrictWalk(int x, int y, int direction)
        {
            PathField.RestrictAllowDir(x, y, direction);
        }

        private void RestrictWalk(Point point)
        {
            PathField.Restrict(point.X, point.Y);
        }

        public void AllowWalk(Point point)
        {
            PathField.Allow(point.X, point.Y);
        }

        public void RestrictWalk(System.Windows.Point point)
        {
            RestrictWalk(converter.ConvertTo(point));
        }

        private Point ClipPoint(Point point, ref bool isClipped)
        {
            if (IsOutside(point))
            {
                point = GetClipPoint(point);
                isClipped = true;
            }

            return point;
        }

        public Point GetClippedPoint(System.Windows.Point point, ref bool isClipped)
        {
            return ClipPoint(converter.ConvertTo(point), ref isClipped);
        }

        public List<Point> FindPath()
        {
            // path not defined
            if(!field.GetAllowDir(EndPoint.X, EndPoint.Y, 0) && !field.GetAllowDir(EndPoint.X, EndPoint.Y, 1))
                return emptyPoints;

            // The end point is the heuristic target, so weights fall as cells get closer to it.
            queue = new AStarPriorityQueue(EndPoint.X, EndPoint.Y);

            reachedNodes.Clear();
            if (!reachedNodes.ContainsKey(StartPoint))
            {
                // The start carries StartTurns so turns made before the start can be counted; its
                // Prev stays 0, which is what stops WalkBack there.
                reachedNodes[StartPoint] = new NodeData() { Turns = StartTurns };
            }

            PointNodeData s = new PointNodeData()
            {
                Point = StartPoint,
                NodeData = reachedNodes[StartPoint]
            };

            queue.Add(s);

            while (!queue.IsEmpty)
            {
                // Head is the lowest-weight node; the end is detected when it reaches the head,
                // not when first added, and it stays queued so WalkBack can read it below.
                var n = queue.Head;
                if (n.Point.Equals(EndPoint))
                {
                    break;
                }

                queue.Pop();
                ExpandNode(n);
            }
            
            // An empty queue means every reachable cell was expanded without the end reaching the
            // head, so there is no route and the shared empty list is returned.
            if (queue.IsEmpty)
            {
                return emptyPoints;
            }

            if (queue.MaxLenght > maxLength)
                maxLength = queue.MaxLenght;

            return WalkBack(queue.Head);
        }

        /// <summary>
        /// A cell seen before is left alone if its stored length is shorter or its turns fewer;
        /// equal turns only add another back direction, and fewer turns with no longer length
        /// replace its data and back directions. Only first-time cells are queued, so an updated
        /// cell keeps its earlier queue place and cached Weight.
        /// </summary>
        private void AddNode(Point point, BearingDir bearing, int length, int turns)
        {
            NodeData nd;
            var found = reachedNodes.TryGetValue(point, out nd);
            if (!found)
            {
                nd = new NodeData();
                reachedNodes[point] = nd;
            }
            else
            {
                if (nd.Length < length) // already reached in a better way
                    return;
                if (nd.Turns < turns) // we already made less turns getting here
                    return;
                if (nd.Turns == turns) // reached with the same number of turns, but different direction
                {
                    nd.AddPrev(bearing.GetOpposite());
                    return;
                }

                // overwrite
                nd.Prev = 0;
            }

            nd.Length = length;
            nd.Turns = turns;
            // Stores the direction pointing back to the predecessor: arriving by moving Right
            // (Index 3) records Left, setting bit 1<<1 = 2.
            nd.AddPrev(bearing.GetOpposite());

            if (!found)
                queue.Add(new PointNodeData { Point = point, NodeData = nd });
        }

        /// <summary>
        /// Prev is a bit mask over BearingDir.Index of the directions leading back to predecessors;
        /// FutureQ is one static multiplier shared by every search and used in the queue weight.
        /// </summary>
        private class NodeData
        {
            public static int FutureQ = 90;

            public int Length, Turns, Prev;

            public void AddPrev(BearingDir b)
            {
                Prev |= (1 << b.Index);
            }

            public bool HasPrev(BearingDir b)
            {
                return (Prev & (1 << b.Index)) > 0;
            }

            public override string ToString()
            {
                return $"Length: {Length} Turns: {Turns} Prev: {Prev} FutureQ: {FutureQ}";
            }
        }

        private class PointNodeData
        {
            public int Weight;
            public Point Point;
            public NodeData NodeData;
        }

        /// <summary>
        /// Array kept sorted by ascending Weight, with Head at index 0 and queueIndex at the last
        /// used slot, -1 when empty.
        /// </summary>
        private class AStarPriorityQueue
        {
            private PointNodeData[] nodeData = new PointNodeData[10000];
            private int queueIndex = -1;
            private readonly int targetX, targetY;
            public void Clear()
            {
                queueIndex = -1;
            }

            public AStarPriorityQueue(int targetX, int targetY)
            {
                this.targetX = targetX;
                this.targetY = targetY;
            }

            public int MaxLenght { get; set; }

            public PointNodeData Head
            {
                get
                {
                    return nodeData[0];
                }
            }


            /// <summary>
            /// Scans for the first entry with a strictly larger weight and shifts the tail one slot
            /// right, so equal weights keep insertion order; an item no lighter than all others is
            /// appended.
            /// </summary>
            public void Add(PointNodeData item)
            {
                var w = Weight(item);
                for (int i = 0; i <= queueIndex; i++)
                {
                    var other = nodeData[i];
                    int otherW = other.Weight;

                    if (w < otherW)
                    {
                        // insert before other
                        Array.Copy(nodeData, i, nodeData, i + 1, queueIndex + 1 - i);
                        item.Weight = w;
                        nodeData[i] = item;
                        queueIndex++;
                        return;
                    }

                }


                queueIndex++;
                item.Weight = w;
                nodeData[queueIndex] = item;
                MaxLenght++;
            }

            private int Abs(int value)
            {
                // Branch-free absolute value: value>>31 is 0 for non-negative input and -1 for
                // negative, so -5 becomes (-6)^-1 = 5.
                return (value + (value >> 31)) ^ (value >> 31);
            }

            /// <summary>
            /// Each step counts 100, and the Manhattan distance to the target is scaled by FutureQ
            /// and by turns plus one, so every turn raises the estimate; length 4, turns 1 and
            /// distance 5 give 400 + 90*5*2 = 1300.
            /// </summary>
            private int Weight(PointNodeData node)
            {
                var point = node.Point;
                var nd = node.NodeData;
                return nd.Length * 100 + AStarMinimumCornersSearch.NodeData.FutureQ * (Abs(targetX - point.X) + Abs(targetY - point.Y)) * (nd.Turns + 1);
            }

            public bool IsEmpty => queueIndex < 0;

            /// <summary>
            /// Removes the head by shifting the remaining entries one slot left.
            /// </summary>
            public void Pop()
            {
                if (queueIndex > 0)
                    Array.Copy(nodeData, 1, nodeData, 0, queueIndex);
                queueIndex--;
                MaxLenght--;
            }
        }

        /// <summary>
        /// Skips bearings that lead back to a recorded predecessor and requires the move's axis to
        /// be allowed in both the current and the next cell. A move adds one length and a turn
        /// unless the node was entered moving the same way, shown by Prev holding the opposite
        /// bearing: a node entered moving Right has Left in Prev, so Right adds 0 turns and Up adds
        /// 1. The start has no Prev, so its first move always adds a turn.
        /// </summary>
        private void ExpandNode(PointNodeData node)
        {
            for (int i = 0; i < bearings.Length; i++)
            {
                BearingDir b = bearings[i];
                if (node.NodeData.HasPrev(b))
                    continue;

                Point nextpoint = node.Point.Next(b);
                if (!field.GetAllowDir(nextpoint.X, nextpoint.Y, b.Dir))
                    continue;

                if (!field.GetAllowDir(node.Point.X, node.Point.Y, b.Dir))
                    continue;

                AddNode(nextpoint, b, node.NodeData.Length + 1, node.NodeData.Turns + (node.NodeData.HasPrev(b.GetOpposite()) ? 0 : 1));
            }
        }

        /// <summary>
        /// Shared list returned whenever no route is found.
        /// </summary>
        static List<Point> emptyPoints = new List<Point>();

        /// <summary>
        /// Rebuilds the route from the end by following Prev and inserting at the front, keeping
        /// only corners: while the current cell can still be left along the last segment's
        /// direction, the front point slides along it; otherwise the first back direction in
        /// bearings order starts a new segment. A route right from (0,0) to (3,0) and then up to
        /// (3,2) yields (0,0), (3,0), (3,2). The loop stops at a cell without Prev, which is the
        /// start.
        /// </summary>
        private List<Point> WalkBack(PointNodeData n)
        {
            List<Point> points = new List<Point>();

            points.Add(n.Point);

            var firstLastDir = BearingDir.Down;
            while (n.NodeData.Prev > 0)
            {
                // Requiring more than one point sends the first step through the bearing scan, so
                // the initial Down never decides it and Move never touches the end point object
                // held by the queue.
                if (points.Count > 1 && n.NodeData.HasPrev(firstLastDir))
                {
                    points[0].Move(firstLastDir);
                    n = new PointNodeData { Point = points[0], NodeData = reachedNodes[points[0]] };
                    continue;
                }

                for (int i = 0; i < bearings.Length; i++)
                {
                    BearingDir b = bearings[i];
                    if (n.NodeData.HasPrev(b))
                    {
                        firstLastDir = b;
                        break;
                    }
                }

                points.Insert(0, n.Point.Next(firstLastDir));
                n = new PointNodeData { Point = points[0], NodeData = reachedNodes[points[0]] };
            }

            return points;
        }

    }
}
