/*
 * Jump point search on a grid whose cells are walkable separately along each axis, with only
 * orthogonal moves. StartSearch keeps open nodes sorted with the lowest F last and pops from the
 * end. Each popped node expands through FindNeighbors and Jump, which skip along straight lines to
 * the goal, a blocked cell or a cell with a forced turn. Grid nodes hold per-search state, so
 * Clear must run between searches. Points come from a static table shared by all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection
{
    public class JumpPointSearch
    {
        private static readonly NodeComparer NodesComparer = new NodeComparer();
        /// <summary>
        /// GetPoint adds this offset to both coordinates; the table holds points for coordinates
        /// -199 to 199.
        /// </summary>
        private const int PointValueSize = 200;
        private static Point[,] pointValue;
        private Node endNode;
        private List<Node> openNodes;
        private Node startNode;

        public JumpPointSearch()
        {
            Field = new Grid();
            openNodes = new List<Node>();
        }

        public Grid Field { get; }

        public void Clear()
        {
            Field.Clear();
            openNodes.Clear();
        }

        /// <summary>
        /// The search starts at (toX, toY) and stops on reaching (fromX, fromY). BackTrace reverses
        /// that cell's parent chain, so the result runs from (toX, toY) to (fromX, fromY). Returns
        /// an empty array when the open list empties.
        /// </summary>
        public Point[] StartSearch(int fromX, int fromY, int toX, int toY)
        {
            endNode = Field.GetNodeAt(fromX, fromY);
            startNode = Field.GetNodeAt(toX, toY);

            startNode.G = 0;
            startNode.F = 0;
            openNodes.Add(startNode);
            startNode.Opened = true;

            while (openNodes.Count > 0)
            {
                // The list is sorted by descending F, so the last element has the lowest F.
                var node = openNodes[openNodes.Count - 1];
                openNodes.RemoveAt(openNodes.Count - 1);
                node.Closed = true;

                if (node.Equals(endNode))
                {
                    return BackTrace(endNode);
                }

                IdentifySuccessors(node);
            }

            return new Point[] {}; // fail;
        }

        /// <summary>
        /// Follows Parent links back to the search start, then reverses, so the first point is
        /// where the search began.
        /// </summary>
        private Point[] BackTrace(Node node)
        {
            List<Point> path = new List<Point>();

            path.Add(GetPoint(node.X, node.Y));

            while (node.Parent != null)
            {
                node = (Node) node.Parent;
                path.Add(GetPoint(node.X, node.Y));
            }
            path.Reverse();
            return path.ToArray();
        }

        /// <summary>
        /// With a parent, direction is normalised per axis: parent (2,5) and node (6,5) give dx 1,
        /// dy 0. A horizontal mover tries the cells above and below if vertically walkable, and the
        /// next cell ahead if horizontally walkable; a vertical mover mirrors this. Without a
        /// parent, all four orthogonal neighbours come from the grid.
        /// </summary>
        private IEnumerable<Point> FindNeighbors(Node node)
        {
            Node parentNode = (Node) node?.Parent;
            int x = node.X;
            int y = node.Y;
            Grid grid = Field;

            if (parentNode != null)
            {
                int px = parentNode.X;
                int py = parentNode.Y;
                int dx = (x - px)/Math.Max(Math.Abs(x - px), 1);
                int dy = (y - py)/Math.Max(Math.Abs(y - py), 1);

                if (dx != 0)
                {
                    if (grid.IsWalkableVertical(x, y - 1))
                    {
                        yield return GetPoint(x, y - 1);
                    }

                    if (grid.IsWalkableVertical(x, y + 1))
                    {
                        yield return GetPoint(x, y + 1);
                    }

                    if (grid.IsWalkableHorizontal(x + dx, y))
                    {
                        yield return GetPoint(x + dx, y);
                    }
                }
                else if (dy != 0)
                {
                    if (grid.IsWalkableHorizontal(x - 1, y))
                    {
                        yield return GetPoint(x - 1, y);
                    }

                    if (grid.IsWalkableHorizontal(x + 1, y))
                    {
                        yield return GetPoint(x + 1, y);
                    }

                    if (grid.IsWalkableVertical(x, y + dy))
                    {
                        yield return GetPoint(x, y + dy);
                    }
                }
            }
            else
            {
                var neighbors = grid.GetNeighbors(node);
                foreach (var neighbor in neighbors)
                {
                    yield return GetPoint(neighbor.X, neighbor.Y);
                }
            }
        }

        /// <summary>
        /// Jumps run along one axis, so this equals the number of cells crossed.
        /// </summary>
        private double GetDistance(double dx, double dy)
        {
            return Math.Sqrt(dx*dx + dy*dy);
        }

        /// <summary>
        /// Starts from the parent's link, so the step from node to its parent is not counted.
        /// Weight is multiplied by 100 each time the movement axis changes, starting from no axis:
        /// a chain running horizontally and then turning vertical gives 100 × 100 = 10000.
        /// </summary>
        private double GetParentWeight(Node node)
        {
            double weight = 1;
            var parent = (Node) node.Parent;
            int sx = 0;
            int sy = 0;
            int ox = 0;
            int oy = 0;
            for (var p = parent; p != null; p = (Node) p.Parent)
            {
                var pp = (Node) p.Parent;
                if (pp != null)
                {
                    sx = pp.X - p.X == 0 ? 0 : 1; // s.x === g.x ? 0 : 1
                    sy = pp.Y - p.Y == 0 ? 0 : 1; // s.y === g.y ? 0 : 1
                    if (sx != ox || sy != oy)
                    {
                        ox = sx;
                        oy = sy;
                        weight *= 100;
                    }
                }
            }
            return weight;
        }

        /// <summary>
        /// Builds the shared table on first use and returns the same Point instance for equal
        /// coordinates, so changing a returned point changes it for every caller.
        /// </summary>
        private Point GetPoint(int x, int y)
        {
            if (pointValue == null)
            {
                pointValue = new Point[PointValueSize * 2 + 1, PointValueSize * 2 + 1];
                for (int i = -PointValueSize + 1; i < PointValueSize; i++)
                {
                    for (int j = -PointValueSize + 1; j < PointValueSize; j++)
                    {
                        pointValue[i + PointValueSize, j + PointValueSize] = new Point {X = i, Y = j};
                    }
                }
            }
            return pointValue[x + PointValueSize, y + PointValueSize];
        }

        /// <summary>
        /// Jumps toward each neighbour and relaxes the jump point found. G becomes node.G plus the
        /// straight distance. H is computed once per node and kept, F = G + H, and Parent becomes
        /// this node. Closed nodes are skipped, including off-grid ones, which GetNodeAt reports as
        /// closed.
        /// </summary>
        private void IdentifySuccessors(Node node)
        {
            int x = node.X;
            int y = node.Y;
            Grid grid = Field;
            Point[] neighbors = FindNeighbors(node).ToArray();
            int endX = endNode.X;
            int endY = endNode.Y;

            for (int i = 0; i < neighbors.Length; i++)
            {
                var point = neighbors[i];
                Point jumpPoint = Jump(point.X, point.Y, x, y);
                if (jumpPoint != null)
                {
                    int jx = jumpPoint.X;
                    int jy = jumpPoint.Y;
                    Node jumpNode = grid.GetNodeAt(jx, jy);
                    if (!jumpNode.Closed)
                    {
                        double d = GetDistance(Math.Abs(jx - x), Math.Abs(jy - y));
                        double ng = node.G + d;
                        if (!jumpNode.Opened || ng < jumpNode.G)
                        {
                            jumpNode.G = ng;
                            jumpNode.H = jumpNode.H ?? GetDistance(Math.Abs(jx - endX), Math.Abs(jy - endY));
                            jumpNode.Parent = node;
                            jumpNode.F = jumpNode.G + jumpNode.H.Value;

                            if (!jumpNode.Opened)
                            {
                                openNodes.Add(jumpNode);
                                jumpNode.Opened = true;
                                // Re-sorting after each insert or improvement keeps the lowest-F
                                // node at the end for StartSearch.
                                openNodes.Sort(NodesComparer);
                            }
                            else
                            {
                                openNodes.Sort(NodesComparer);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Steps from (px, py) through (x, y) in the same direction. Returns null at a cell
        /// walkable on neither axis or off the grid. Returns the cell itself when it is the goal or
        /// has a forced neighbour.
        /// </summary>
        private Point Jump(int x, int y, int px, int py)
        {
            Grid grid = Field;
            int dx = x - px;
            int dy = y - py;

            if (!grid.IsWalkableHorizontal(x, y) && !grid.IsWalkableVertical(x, y))
            {
                return null;
            }

            if (grid.GetNodeAt(x, y).Equals(endNode))
            {
                return GetPoint(x, y);
            }

            if (dx != 0)
            {
                // Moving horizontally, a cell is a jump point when a row above or below is
                // horizontally walkable here but not in the previous column.
                if (grid.IsWalkableHorizontal(x, y - 1) && !grid.IsWalkableHorizontal(x - dx, y - 1) ||
                    grid.IsWalkableHorizontal(x, y + 1) && !grid.IsWalkableHorizontal(x - dx, y + 1))
                {
                    return GetPoint(x, y);
                }
            }
            else if (dy != 0)
            {
                if (grid.IsWalkableVertical(x - 1, y) && !grid.IsWalkableVertical(x - 1, y - dy) ||
                    grid.IsWalkableVertical(x + 1, y) && !grid.IsWalkableVertical(x + 1, y - dy))
                {
                    return GetPoint(x, y);
                }

                // A vertical mover also stops where a horizontal jump from this cell finds a jump
                // point, so turns off vertical runs are not missed.
                if (Jump(x + 1, y, x, y) != null || Jump(x - 1, y, x, y) != null)
                {
                    return GetPoint(x, y);
                }
            }

            return Jump(x + dx, y + dy, x, y);
        }

        /// <summary>
        /// Nodes are addressed as [x, y]. Walkability checks off the grid report false, and
        /// GetNodeAt returns a throwaway blocked node there.
        /// </summary>
        public class Grid
        {
            private int height;
            private Node[,] nodes;
            private int width;

            public int Height
            {
                get { return height; }
            }

            public int Width
            {
                get { return width; }
            }

            /// <summary>
            /// Reopens walkability and clears search state in every cell.
            /// </summary>
            public void Clear()
            {
                for (int i = 0; i < width; i++)
                {
                    for (int j = 0; j < height; j++)
                    {
                        var node = nodes[i, j];
                        node.IsWalkableHorizontal = true;
                        node.IsWalkableVertical = true;
                        node.Closed = false;
                        node.F = 0;
                        node.G = 0;
                        node.H = null;
                        node.Opened = false;
                        node.Parent = null;
                    }
                }
            }

            /// <summary>
            /// Copies only the walkability flags, not search state.
            /// </summary>
            public Grid Clone()
            {
                Grid grid = new Grid();
                grid.Create(width, height);

                for (int i = 0; i < width; i++)
                {
                    for (int j = 0; j < height; j++)
                    {
                        grid.SetNode(i, j, nodes[i, j].IsWalkableHorizontal, nodes[i, j].IsWalkableVertical);
                    }
                }
                return grid;
            }

            public void Create(int width, int height)
            {
                nodes = new Node[width, height];
                this.width = width;
                this.height = height;
                for (int i = 0; i < width; i++)
                {
                    for (int j = 0; j < height; j++)
                    {
                        nodes[i, j] = new Node
                        {
                            X = i,
                            Y = j,
                            IsWalkableHorizontal = true,
                            IsWalkableVertical = true,
                        };
                    }
                }
            }

            /// <summary>
            /// Yields up, right, down and left, in that order, each only if walkable along that
            /// move's axis.
            /// </summary>
            public IEnumerable<Node> GetNeighbors(Node node)
            {
                int x = node.X;
                int y = node.Y;

                if (IsWalkableVertical(x, y - 1))
                {
                    yield return nodes[x, y - 1];
                }

                if (IsWalkableHorizontal(x + 1, y))
                {
                    yield return nodes[x + 1, y];
                }

                if (IsWalkableVertical(x, y + 1))
                {
                    yield return nodes[x, y + 1];
                }

                if (IsWalkableHorizontal(x - 1, y))
                {
                    yield return nodes[x - 1, y];
                }
            }

            /// <summary>
            /// The off-grid node is marked Opened and Closed and walkable on neither axis, so
            /// searches skip it without an index error; it is not stored.
            /// </summary>
            public Node GetNodeAt(int x, int y)
            {
                if (!IsInGrid(x, y))
                {
                    return new Node
                    {
                        X = x,
                        Y = y,
                        Closed = true,
                        IsWalkableHorizontal = false,
                        IsWalkableVertical = false,
                        Opened = true
                    };
                }
                return nodes[x, y];
            }

            public bool IsInGrid(int x, int y)
            {
                return x >= 0 && x < width && y >= 0 && y < height;
            }

            public bool IsWalkableHorizontal(int x, int y)
            {
                return IsInGrid(x, y) && nodes[x, y].IsWalkableHorizontal;
            }

            public bool IsWalkableVertical(int x, int y)
            {
                return IsInGrid(x, y) && nodes[x, y].IsWalkableVertical;
            }

            /// <summary>
            /// Replaces the stored node object, keeping the caller's flags and search values;
            /// positions off the grid are ignored.
            /// </summary>
            public void SetNode(Node node)
            {
                if (!IsInGrid(node.X, node.Y))
                {
                    return;
                }
                nodes[node.X, node.Y] = node;
            }

            /// <summary>
            /// Keeps the existing node object, sets its flags and resets its search state;
            /// positions off the grid are ignored.
            /// </summary>
            public void SetNode(int x, int y, bool isWalkableHorizontal, bool isWalkableVertical)
            {
                if (x < 0 || x >= Width ||
                    y < 0 || y >= Height)
                {
                    return;
                }
                var node = nodes[x, y];
                node.IsWalkableHorizontal = isWalkableHorizontal;
                node.IsWalkableVertical = isWalkableVertical;
                node.Closed = false;
                node.F = 0;
                node.G = 0;
                node.H = null;
                node.Opened = false;
                node.Parent = null;
            }

            private Node Get(int x, int y)
            {
                return nodes[x, y];
            }
        }

        /// <summary>
        /// One cell: G is cost from the search start, H the cached estimate to the goal, F their
        /// sum.
        /// </summary>
        public class Node
        {
            public bool Closed { get; set; }

            public double F { get; set; }

            public double G { get; set; }

            public double? H { get; set; }

            public bool IsWalkableHorizontal { get; set; }

            public bool IsWalkableVertical { get; set; }

            public bool Opened { get; set; }

            /// <summary>
            /// Predecessor on the best known path, typed object, so readers cast it back to Node.
            /// </summary>
            public object Parent { get; set; }

            public int X { get; set; }

            public int Y { get; set; }

            /// <summary>
            /// Equal when coordinates match, whatever the flags or search state.
            /// </summary>
            public override bool Equals(object obj)
            {
                var node = (Node) obj;
                return node.X == X && node.Y == Y;
            }

            public override int GetHashCode()
            {
                return X ^ Y;
            }
        }

        /// <summary>
        /// Orders by descending F, so sorting puts the lowest F last.
        /// </summary>
        public class NodeComparer : IComparer<Node>
        {
            public int Compare(Node x, Node y)
            {
                if (x.F > y.F)
                {
                    return -1;
                }
                if (x.F < y.F)
                {
                    return 1;
                }
                return 0;
            }
        }

        public class Point
        {
            public int X { get; set; }

            public int Y { get; set; }
        }
    }
}
