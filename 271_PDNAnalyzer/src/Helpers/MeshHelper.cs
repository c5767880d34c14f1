using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace PDNAnalyzer.Helpers
{
    /// <summary>
    /// Mesh algorithms the result models, contours and violation search call (no file of this part
    /// held them; written from their callers, as the older analyzer, part 296, has them in its
    /// MeshTools and current-direction helper): vertex and triangle neighbours, islands, peaks,
    /// dashed paths, thin line strips and current direction arrows. A result's patches hold 1-based
    /// vertex indexes; the meshes made here (synthetic items) 0-based ones, as the mesh DTO reads them.
    /// </summary>
    public static class MeshHelper
    {
        private const double MinArrowSize = 2.0;
        private const double NoiseSuppressionLevel = 1.0;

        /// <summary>A flat strip of the given width from A to B (its ends pulled in by half the width), its four corners in loop order.</summary>
        public static List<Vector3D> CreateRectLineVertices(Vector3D pointA, Vector3D pointB, double lineWidth)
        {
            var along = Vector3D.Vec3Create(pointB, pointA);
            along.Normalize();
            along = along.Scaled(lineWidth * 0.5);
            var side = Vector3D.Vec3Create(along.Y, -along.X, along.Z);
            return new List<Vector3D>
            {
                Vector3D.Vec3Create(pointA.X + along.X + side.X, pointA.Y + along.Y + side.Y, pointA.Z + along.Z + side.Z),
                Vector3D.Vec3Create(pointB.X - along.X + side.X, pointB.Y - along.Y + side.Y, pointB.Z - along.Z + side.Z),
                Vector3D.Vec3Create(pointB.X - along.X - side.X, pointB.Y - along.Y - side.Y, pointB.Z - along.Z - side.Z),
                Vector3D.Vec3Create(pointA.X + along.X - side.X, pointA.Y + along.Y - side.Y, pointA.Z + along.Z - side.Z)
            };
        }

        /// <summary>Each vertex's neighbours (0-based); a vertex of no triangle has null.</summary>
        public static HashSet<int>[] GatherNeighborsVertices(IList<IList<int>> triangles, int verticesCount)
        {
            var neighbors = new HashSet<int>[verticesCount];
            foreach (var triangle in triangles)
            {
                var a = triangle[0] - 1;
                var b = triangle[1] - 1;
                var c = triangle[2] - 1;
                (neighbors[a] ??= new HashSet<int>()).UnionWith(new[] { b, c });
                (neighbors[b] ??= new HashSet<int>()).UnionWith(new[] { a, c });
                (neighbors[c] ??= new HashSet<int>()).UnionWith(new[] { a, b });
            }
            return neighbors;
        }

        /// <summary>The triangles each vertex belongs to (every vertex has a list).</summary>
        public static List<int>[] CreateMapVertexIndexToTriangle(IList<IList<int>> triangles, int verticesCount)
        {
            var map = new List<int>[verticesCount];
            for (var i = 0; i < verticesCount; i++)
                map[i] = new List<int>(2);
            var index = 0;
            foreach (var triangle in triangles)
            {
                for (var i = 0; i < 3; i++)
                    map[triangle[i] - 1].Add(index);
                index++;
            }
            return map;
        }

        /// <summary>Triangles sharing an edge (the same edge run the other way) are neighbours.</summary>
        public static List<int>[] GatherNeighborsTriangles(IList<IList<int>> triangles)
        {
            var edges = new Dictionary<ulong, int>(triangles.Count * 3);
            var index = 0;
            foreach (var t in triangles)
            {
                foreach (var edge in new[] { Edge(t[0], t[1]), Edge(t[1], t[2]), Edge(t[2], t[0]) })
                    if (!edges.ContainsKey(edge))
                        edges.Add(edge, index);
                index++;
            }
            var neighbors = new List<int>[triangles.Count];
            index = 0;
            foreach (var t in triangles)
            {
                var triangleNeighbors = new List<int>(3);
                foreach (var edge in new[] { Edge(t[1], t[0]), Edge(t[2], t[1]), Edge(t[0], t[2]) })
                    if (edges.TryGetValue(edge, out var neighbor))
                        triangleNeighbors.Add(neighbor);
                neighbors[index++] = triangleNeighbors;
            }
            return neighbors;
        }

        private static ulong Edge(int from, int to) => ((ulong)from << 32) | (uint)to;

        /// <summary>The connected groups of the neighbour graph, each keyed by the box of its vertices.</summary>
        public static Dictionary<BoundingBox, IList<int>> DivideToIslands(HashSet<int>[] neighbors, IList<IList<double>> vertices)
        {
            var result = new Dictionary<BoundingBox, IList<int>>();
            var marked = new bool[neighbors.Length];
            for (var start = 0; start < neighbors.Length; start++)
            {
                if (marked[start])
                    continue;
                var island = new List<int> { start };
                marked[start] = true;
                for (var i = 0; i < island.Count; i++)
                {
                    if (neighbors[island[i]] == null)
                        continue;
                    foreach (var next in neighbors[island[i]])
                    {
                        if (marked[next])
                            continue;
                        marked[next] = true;
                        island.Add(next);
                    }
                }
                var box = new BoundingBox();
                foreach (var vertex in island)
                    box.AddPoint(vertices[vertex][0], vertices[vertex][1], vertices[vertex][2]);
                result.Add(box, island);
            }
            return result;
        }

        /// <summary>Vertices no neighbour of which holds a greater value (a plateau gives several).</summary>
        public static List<int> FindPeaks(double[] values, HashSet<int>[] neighborsVertices)
        {
            var peaks = new List<int>();
            for (var i = 0; i < values.Length; i++)
            {
                if (neighborsVertices[i] == null || neighborsVertices[i].All(n => values[i] >= values[n]))
                    peaks.Add(i);
            }
            return peaks;
        }

        /// <summary>
        /// A path cut into pieces: a whole number of periods fits its length, each period cut into
        /// the given number of dashes.
        /// </summary>
        public static List<List<Vector3D>> GetDashedVector3Path(List<Vector3D> path, double dashPeriodLength, int dashesInPeriod, bool closed = true)
        {
            var segments = new double[path.Count];
            var previous = closed ? path[path.Count - 1] : path[0];
            var length = 0d;
            for (var i = closed ? 0 : 1; i < path.Count; i++)
            {
                segments[i] = Vector3D.Vec3Distance(previous, path[i]);
                length += segments[i];
                previous = path[i];
            }
            var periods = (int)(Math.Round(length / dashPeriodLength) + 0.1) + 1;
            var dashLength = length / periods / dashesInPeriod;

            var result = new List<List<Vector3D>>(periods * 2) { new List<Vector3D>() };
            var remain = 0d;
            previous = closed ? path[path.Count - 1] : path[0];
            for (var i = closed ? 0 : 1; i < path.Count; i++)
            {
                result[result.Count - 1].Add(previous);
                var current = path[i];
                var left = remain + segments[i];
                while (left > dashLength)
                {
                    var cut = Vector3D.Vec3CreateBetween(previous, current, 1 - (left - dashLength) / segments[i]);
                    result[result.Count - 1].Add(cut);
                    left -= dashLength;
                    result.Add(new List<Vector3D> { cut });
                }
                remain = left;
                previous = current;
            }
            if (result[result.Count - 1].Count == 0)
                result.RemoveAt(result.Count - 1);
            return result;
        }

        /// <summary>
        /// Lines chained where each starts at the end of the one before, each chain dashed: the
        /// first two pieces of every three go to the solid (0) and dashed (1) lists.
        /// </summary>
        public static List<Line3D>[] GetDashedVector3Path(List<Line3D> lines, double dashPeriodLength, int dashesInPeriod)
        {
            var result = new[] { new List<Line3D>(), new List<Line3D>() };
            if (lines.Count == 0)
                return result;
            var chain = new List<Vector3D> { lines[0].PointA };
            var end = lines[0].PointA;
            foreach (var line in lines)
            {
                if (!line.PointA.IsEqual(end, 0.01))
                {
                    AddDashes(result, chain, dashPeriodLength, dashesInPeriod);
                    chain = new List<Vector3D> { line.PointA };
                }
                end = line.PointB;
                chain.Add(end);
            }
            AddDashes(result, chain, dashPeriodLength, dashesInPeriod);
            return result;
        }

        private static void AddDashes(List<Line3D>[] result, List<Vector3D> chain, double dashPeriodLength, int dashesInPeriod)
        {
            var piece = 0;
            foreach (var path in GetDashedVector3Path(chain, dashPeriodLength, dashesInPeriod, false))
            {
                if (piece <= 1)
                    result[piece].AddRange(Line3D.FromPath(path));
                piece = (piece + 1) % 3;
            }
        }

        /// <summary>
        /// Arrows of the current's direction on a sparse set of triangles (strong enough, none next
        /// to another): each a flat arrow in the triangle's plane along its direction smoothed with
        /// its neighbours', 1.5 times the triangle's inscribed radius long, centred on the triangle;
        /// shorter than the minimum size none. Suppression drops the triangles of weak current.
        /// </summary>
        public static ISynthethicMeshItemResultDataModel CreateCurrentDirectionArrows(IMeshItemResultDataModel meshItem, bool withSuppression = false)
        {
            var result = new Mesh();
            var patches = meshItem.Patches;
            if (patches == null || patches.Count == 0)
                return result.ToMeshItemResultDataModel(meshItem);

            var neighbors = GatherNeighborsTriangles(patches);
            var threshold = withSuppression ? NoiseSuppressionLevel : 3 * double.Epsilon;
            var picked = new bool[patches.Count];
            for (var i = 0; i < patches.Count; i++)
            {
                if (meshItem.CurrentDensityForTriangle(i) <= threshold
                    || Vector3D.Vec3SqrLength(meshItem.CurrentDensityVectorForTriangle(i)) <= threshold * threshold
                    || neighbors[i].Any(n => picked[n]))
                    continue;
                picked[i] = true;
            }

            for (var i = 0; i < patches.Count; i++)
            {
                if (!picked[i])
                    continue;
                var size = meshItem.GetInscribedCircleRadius(i) * 1.5;
                if (size < MinArrowSize)
                    continue;
                var direction = meshItem.CurrentDensityVectorForTriangle(i).Scaled(2);
                foreach (var neighbor in neighbors[i])
                    direction.Translate(meshItem.CurrentDensityVectorForTriangle(neighbor));
                if (meshItem.IsLayer2D)
                    direction.Z = 0;
                if (Vector3D.Vec3Length(direction) <= double.Epsilon)
                    continue;
                direction.Normalize();
                var normal = meshItem.GetTriangleNormal(i);
                normal.Normalize();
                result.Add(FlatArrow(direction, normal, size, meshItem.TriangleCenter(i)));
            }
            return result.ToMeshItemResultDataModel(meshItem);
        }

        /// <summary>A thin flat arrow of the given length along the direction, centred on the point: a shaft and a head.</summary>
        private static Mesh FlatArrow(Vector3D direction, Vector3D normal, double length, Vector3D center)
        {
            var side = Vector3D.Vec3Cross(normal, direction);
            if (Vector3D.Vec3Length(side) <= double.Epsilon)
                side = direction.OrthogonalInXY();
            side.Normalize();
            Vector3D At(double along, double across) => Vector3D.Vec3Add(center, direction.Scaled(along * length), side.Scaled(across * length));
            var vertices = new List<Vector3D>
            {
                At(-0.5, -0.05), At(0.1, -0.05), At(0.1, 0.05), At(-0.5, 0.05),
                At(0.1, -0.2), At(0.5, 0), At(0.1, 0.2)
            };
            var triangles = new List<List<int>> { new List<int> { 0, 1, 2 }, new List<int> { 0, 2, 3 }, new List<int> { 4, 5, 6 } };
            return new Mesh(vertices, triangles);
        }
    }
}
