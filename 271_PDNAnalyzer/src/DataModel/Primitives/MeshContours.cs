/*
 * Builds and edits 2D outline polygons of a triangle mesh in Clipper's integer coordinate space,
 * with model coordinates scaled by 10000. The constructors either take ready-made paths or derive
 * outer boundaries from triangle patches. For the derived case, each triangle's directed edges are
 * collected, and an edge cancels against its reverse. The edges left over are chained into closed
 * vertex loops, which are then mapped to scaled points. A bounding rectangle is computed from the
 * paths at construction and extended by AddContour. Other members clip line outlines against the
 * contours and tessellate them into a Mesh, simplify and round-offset the contours, build
 * dashed-outline meshes from capsule-shaped segments, and test bounding-box overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClipperLib;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Helpers;
using LibTessDotNet.Double;

namespace PDNAnalyzer.DataModel.Primitives
{
    public class MeshContours
    {
        #region internal types and consts

        /// <summary>
        /// LineRoundSides of 3 sets how finely each rounded end cap of a dash segment is drawn: it
        /// yields 7 points per cap, 14 per segment, and a 30-degree step between cap points.
        /// </summary>
        private static readonly int LineRoundSides = 3;
        /// <summary>
        /// Model coordinates are multiplied by this factor before becoming Clipper integer points,
        /// keeping four decimal places; 1.5 becomes 15000. Every IntPoint in ContourPaths is in
        /// these scaled units.
        /// </summary>
        private static readonly double DoubleScaler = 10000.0d;
        /// <summary>
        /// Multiplying by this reciprocal turns scaled integer coordinates back into model units,
        /// e.g. 15000 becomes 1.5.
        /// </summary>
        private static readonly double DoubleUnscaler = 1.0d / DoubleScaler;

        /// <summary>
        /// Radius of the template capsule; scaling it by a line width w gives radius w/2 and so a
        /// total width of w.
        /// </summary>
        private const double LineRadius = 0.5;
        /// <summary>
        /// Shared template of capsule outline points, filled once by
        /// CheckTemplateCirclePointsInited.
        /// </summary>
        private static Vector3D[] templateCirclePoints;
        /// <summary>
        /// Passed as the dash length to MeshHelper.GetDashedVector3Path in ToDashedContourMesh.
        /// </summary>
        private static readonly double StandartDashLength = 15;

        /// <summary>
        /// собственно, сторона 1 цилиндра, состоящего из сторон цилиндров
        /// </summary>
        private static readonly int OneRoundedSideVerticesCount = LineRoundSides * 2 + 1;
        /// <summary>
        /// Two caps of 7 points each, so 14 points per capsule outline; this is also the polygon
        /// size passed to MathHelper.GetConvexTriangles.
        /// </summary>
        private static readonly int TotalVerticesCount = OneRoundedSideVerticesCount * 2;
        /// <summary>
        /// This is π divided into 6 steps, so the 7 cap points span exactly a half circle in
        /// 30-degree increments.
        /// </summary>
        private static readonly double FlatLineOneSideDAngle = Math.PI / (OneRoundedSideVerticesCount - 1);

        #endregion

        #region misc methods

        /// <summary>
        /// Путь из последовательности векторов
        /// Создание нужно, так как позволяет не ввязываться в наследование от scg.list, и безболезненно заменить на другой тип списка, если потребуется
        /// </summary>
        private static List<IntPoint> VectorsToPath(IList<Vector3D> vectors)
        {
            // Only X and Y of each vector are used; Z is dropped.
            var path = new List<IntPoint>(vectors.Count);
            foreach (var vector in vectors)
                path.Add(Vector3DToIntPoint(vector));

            return path;
        }

        /// <summary>
        /// Turns one contour's vertex indices into scaled points, adding indexShifting to each
        /// index before reading Vertices; callers pass -1 because patch indices are one-based.
        /// </summary>
        private static List<IntPoint> ContourIndicesToPath(IList<int> contourIndices, IMeshItemResultDataModel itemResult, int indexShifting)
        {
            var path = new List<IntPoint>(contourIndices.Count);

            foreach (var index in contourIndices)
                path.Add(VertexToIntPoint(itemResult.Vertices[index + indexShifting]));

            return path;
        }

        public static IntPoint VertexToIntPoint(IList<double> vertex)
        {
            // X and Y are multiplied by DoubleScaler; any further vertex components are ignored.
            return new IntPoint(vertex[0] * DoubleScaler, vertex[1] * DoubleScaler);
        }

        public static IntPoint Vector3DToIntPoint(Vector3D vector3d)
        {
            return new IntPoint(vector3d.X * DoubleScaler, vector3d.Y * DoubleScaler);
        }

        /// <summary>
        /// Finds small figures around the used vertices. With one vertex, a single-point figure is
        /// returned, and with none, an empty list. Otherwise it takes the first vertex enumerated
        /// from peaksWithNeighbors. For every triangle touching that vertex, it keeps the
        /// triangle's corners that are also in the set, so each figure holds up to three zero-based
        /// vertex indices. Only that one starting vertex is examined.
        /// </summary>
        private static List<List<int>> GetFiguresForUsedIndexes(IMeshItemResultDataModel itemResult, List<int>[] vertexIndexToTriangle, HashSet<int>[] neighborsVertices, HashSet<int> peaksWithNeighbors)
        {
            var figures = new List<List<int>>();

            if (peaksWithNeighbors.Count == 1)
                figures.Add(new List<int>() { peaksWithNeighbors.FirstOrDefault() });

            if (peaksWithNeighbors.Count < 2)
                return figures;

            var currentVertex = peaksWithNeighbors.FirstOrDefault();
            // каждый треугольник с вершиной в этой точке
            foreach (var triangleIndex in vertexIndexToTriangle[currentVertex])
            {
                var figure = new List<int>();

                // для всех вершин треугольника ищем - что входит в наш тип вершин
                for (var i = 0; i < 3; i++)
                {
                    // Patch entries are one-based, so 1 is subtracted to compare with the
                    // zero-based indices in peaksWithNeighbors.
                    var vertexIndex = itemResult.Patches[triangleIndex][i] - 1;
                    if (peaksWithNeighbors.Contains(vertexIndex))
                        figure.Add(vertexIndex);
                }
                figures.Add(figure);
            }

            return figures;
        }

        /// <summary>
        /// True for a null list, an empty list, or a list whose every path is null or has no
        /// points.
        /// </summary>
        public static bool IsPathsEmpty(List<List<IntPoint>> paths)
        {
            if (paths == null)
                return true;

            foreach (var path in paths)
            {
                if (!IsPathEmpty(path))
                    return false;
            }

            return true;
        }

        public static bool IsPathEmpty(List<IntPoint> path)
        {
            return path == null || path.Count == 0;
        }

        #endregion

        #region properties

        /// <summary>
        /// Closed polygons in scaled integer units; SimplifySelf replaces the list and AddContour
        /// appends to it.
        /// </summary>
        public List<List<IntPoint>> ContourPaths { get; private set; }

        /// <summary>
        /// Bounding rectangle built from ContourPaths in the constructor; afterwards only
        /// AddContour extends it.
        /// </summary>
        public IntPointBoundRect Bounds2D { get; }

        public IMeshItemResultDataModel Owner { get; }

        #endregion

        #region constructors

        /// <summary>
        /// Uses the given paths as they are and computes bounds from them.
        /// </summary>
        public MeshContours(List<List<IntPoint>> contourPaths, IMeshItemResultDataModel owner)
        {
            ContourPaths = contourPaths;
            Owner = owner;
            Bounds2D = new IntPointBoundRect(ContourPaths);
        }

        /// <summary>
        /// Derives the outer boundary loops of all triangles in itemResult.Patches and converts
        /// them to scaled points.
        /// </summary>
        public MeshContours(IMeshItemResultDataModel itemResult)
        {
            Owner = itemResult;

            var contourIndices = FindContours(itemResult.Patches);
            ContourPaths = ContoursIndicesToPaths(contourIndices, itemResult);

            Bounds2D = new IntPointBoundRect(ContourPaths);
        }

        /// <summary>
        /// Same as the previous constructor, but only over the triangles whose indices into Patches
        /// are listed in islandTriangles.
        /// </summary>
        public MeshContours(IMeshItemResultDataModel itemResult, List<int> islandTriangles)
        {
            Owner = itemResult;

            var contourIndices = FindContours(islandTriangles, itemResult.Patches);
            ContourPaths = ContoursIndicesToPaths(contourIndices, itemResult);

            Bounds2D = new IntPointBoundRect(ContourPaths);
        }

        #endregion



        #region public methods



        /// <summary>
        /// Есть ли хоть какое-то пересечение друг с другом (если хотя бы один из bounds 2d contours внутри другого) 
        /// </summary>
        /// <param name="withContour"></param>
        /// <returns></returns>
        public bool HaveIntersection(MeshContours withContour)
        {
            // Compares bounding rectangles only, so two contours whose boxes overlap count as
            // intersecting even when the polygons themselves don't touch.
            return this.Bounds2D.HaveIntersection(withContour.Bounds2D);
        }

        public bool HaveIntersection(IEnumerable<MeshContours> withContours)
        {
            // Stops at the first overlapping contour; an empty sequence yields false.
            foreach (var withContour in withContours)
            {
                if (HaveIntersection(withContour))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Delegates to the bounding rectangles, passing extendBound through unchanged.
        /// </summary>
        public double GetIntersectionCoeff(MeshContours withContour, double extendBound)
        {
            return Bounds2D.GetIntersectionCoeff(withContour.Bounds2D, extendBound);
        }

        /// <summary>
        /// Intersects closed line outlines with these contours and adds the triangulated result to
        /// mesh as flat layers. The top layer sits at zcenter + zwidth/2 and the bottom at zcenter
        /// - zwidth/2; e.g. zcenter 1.0 and zwidth 0.2 give 1.1 and 0.9. Both layers use the same X
        /// and Y positions, and each gets its own copy of the index lists.
        /// </summary>
        public void ClipAndTriangulateLines(List<IList<Vector3D>> linesContours, double zcenter, double zwidth, bool needTopLayer, bool needBottomLayer, Mesh mesh)
        {
            var paths = VectorsToPaths(linesContours);
            // Non-zero fill is used for both sides, so overlapping line outlines merge rather than
            // cancel.
            var clippedLines = Clip(paths, ContourPaths);

            int[][] indices;
            Vec3[] vertices;

            TriangulatePaths(clippedLines, out indices, out vertices);

            if (needTopLayer)
                mesh.Add(Vec3ListToVector3DList(vertices, zcenter + zwidth * .5), ConvertIndices(indices));
            if (needBottomLayer)
                mesh.Add(Vec3ListToVector3DList(vertices, zcenter - zwidth * .5), ConvertIndices(indices));
        }

        /// <summary>
        /// Copies each triangle's index array into a new list, so every mesh.Add call receives
        /// lists of its own.
        /// </summary>
        private List<List<int>> ConvertIndices(int[][] templateIndexes)
        {
            var count = templateIndexes.Length;
            var lst = new List<List<int>>(count);

            for (var i = 0; i < count; i++)
                lst.Add(new List<int>(templateIndexes[i]));

            return lst;
        }

        /// <summary>
        /// Every vertex gets the same forcedZ, which flattens the tessellation onto one plane.
        /// </summary>
        private List<Vector3D> Vec3ListToVector3DList(Vec3[] vec3s, double forcedZ)
        {
            var lst = new List<Vector3D>(vec3s.Length);

            foreach (var vec3 in vec3s)
                lst.Add(Vector3D.Vec3Create(vec3.X, vec3.Y, forcedZ));

            return lst;
        }

        /// <summary>
        /// Returns the area shared by the subject and clip polygons; both sets are treated as
        /// closed and filled by the non-zero rule.
        /// </summary>
        private List<List<IntPoint>> Clip(List<List<IntPoint>> subject, List<List<IntPoint>> clip)
        {
            var solution = new List<List<IntPoint>>();
            var c = new Clipper();
            c.AddPaths(subject, PolyType.ptSubject, true);
            c.AddPaths(clip, PolyType.ptClip, true);
            c.Execute(ClipType.ctIntersection, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            c.Clear();

            return solution;
        }

        /// <summary>
        /// Feeds every clipped path to LibTessDotNet as a contour and reads back triangles. With
        /// Tessellate's default arguments each element has three vertices, so element i uses
        /// Elements entries 3i, 3i+1 and 3i+2. Output positions are in model units, since
        /// PathToContour unscales them.
        /// </summary>
        private void TriangulatePaths(List<List<IntPoint>> paths, out int[][] templateIndexes, out Vec3[] templateVertices)
        {
            var tess = new Tess();

            foreach (var path in paths)
            {
                var contourVertices = PathToContour(path);
                tess.AddContour(contourVertices, ContourOrientation.Clockwise);
            }
            tess.Tessellate();
            templateIndexes = new int[tess.ElementCount][];

            for (var i = 0; i < tess.ElementCount; i++)
            {
                var index1 = i * 3;
                templateIndexes[i] = new int[3] { tess.Elements[index1], tess.Elements[index1 + 1], tess.Elements[index1 + 2] };
            }

            var vc = tess.VertexCount;
            templateVertices = new Vec3[vc];

            for (var i = 0; i < vc; i++)
                templateVertices[i] = tess.Vertices[i].Position;
        }

        private ContourVertex[] PathToContour(List<IntPoint> path)
        {
            var res = new ContourVertex[path.Count];
            var index = 0;

            foreach (var node in path)
            {
                var vertex = IntPointToCVertex(node);
                res[index++] = vertex;
            }

            return res;
        }

        /// <summary>
        /// Converts from scaled integers back to model units with Z set to zero; e.g. X 15000
        /// becomes 1.5.
        /// </summary>
        private ContourVertex IntPointToCVertex(IntPoint point)
        {
            ContourVertex vertex = default(ContourVertex);
            vertex.Position.X = DoubleUnscaler * point.X;
            vertex.Position.Y = DoubleUnscaler * point.Y;
            vertex.Position.Z = 0.0;
            return vertex;
        }

        /// <summary>
        /// Same unscaling as IntPointToCVertex, but with a Z supplied by the caller.
        /// </summary>
        private Vector3D IntPointToVector3D(IntPoint point, double z)
        {
            return Vector3D.Vec3Create(DoubleUnscaler * point.X, DoubleUnscaler * point.Y, z);
        }

        private List<Vector3D> IntPointsToVectors3D(List<IntPoint> points, double z)
        {
            var lst = new List<Vector3D>(points.Count);

            foreach (var point in points)
                lst.Add(IntPointToVector3D(point, z));

            return lst;
        }

        /// <summary>
        /// Converts several vertex lists to scaled paths, keeping their order and dropping Z.
        /// </summary>
        public static List<List<IntPoint>> VectorsToPaths(List<IList<Vector3D>> vectorsLists)
        {
            var result = new List<List<IntPoint>>(vectorsLists.Count);

            foreach (var vectors in vectorsLists)
                result.Add(VectorsToPath(vectors));

            return result;
        }

        /// <summary>
        /// Each contour's one-based patch indices are shifted by -1 when looking up vertices of
        /// childItem.
        /// </summary>
        private List<List<IntPoint>> ContoursIndicesToPaths(IList<IList<int>> contoursIndices, IMeshItemResultDataModel childItem)
        {
            var contourPaths = new List<List<IntPoint>>(contoursIndices.Count);
            foreach (var contourIndex in contoursIndices)
            {
                contourPaths.Add(ContourIndicesToPath(contourIndex, childItem, -1));
            }

            return contourPaths;
        }

        /// <summary>
        /// Collects the patches of the listed triangle indices and finds the boundary loops of just
        /// that subset.
        /// </summary>
        private IList<IList<int>> FindContours(IList<int> triangles, IList<IList<int>> allPatches)
        {
            // from triangles to patches
            IList<IList<int>> trianglesList = new List<IList<int>>(triangles.Count);
            foreach (var triangle in triangles)
                trianglesList.Add(allPatches[triangle]);

            return FindContours(trianglesList);
        }

        /// <summary>
        /// Finds the boundary loops of a triangle set. Each triangle contributes its edges a→b, b→c
        /// and c→a. An edge whose reverse is already recorded cancels it, so edges shared by two
        /// consistently wound triangles vanish and only boundary edges remain. For triangles
        /// (1,2,3) and (2,4,3), edge 3→2 cancels 2→3, leaving 1→2, 2→4, 4→3 and 3→1, which chain
        /// into the loop 1,2,4,3. Indices stay one-based, as in the patches.
        /// </summary>
        private IList<IList<int>> FindContours(IList<IList<int>> patches)
        {
            var forwardDirections = new HashSet<ulong>();
            var backwardDirections = new HashSet<ulong>();

            // find all direction
            // направления тут нужны для определения охватывающих контуров,
            // может попасть, что несколько вершин ссылаются на 1 и ту же вершину
            // и результате нам нужен только 1 остов, который содержит общие вершины для всех треугольников с этими вершинами
            foreach (var patch in patches)
            {
                // Each index is widened to 64 bits so two of them can be packed into one key: the
                // source vertex in the upper 32 bits and the target in the lower.
                var a = (ulong)patch[0];
                var b = (ulong)patch[1];
                var c = (ulong)patch[2];

                ApplyDirection(forwardDirections, backwardDirections, a, b);
                ApplyDirection(forwardDirections, backwardDirections, b, c);
                ApplyDirection(forwardDirections, backwardDirections, c, a);
            }

            var directionsTable = DirectionsToTable(forwardDirections, backwardDirections);

            if (directionsTable == null)
                return null;
            
            var contours = new List<IList<int>>();

            // Loops are pulled off one at a time until the table is empty; a null contour ends the
            // search and leaves any remaining edges unused.
            while (directionsTable.Count > 0)
            {
                var contour = ExtractContour(directionsTable);
                if (contour == null)
                    break;
                contours.Add(contour);
            }
            //вытащили
            return contours;
        }


        /// <summary>
        /// Получить множество исходящих ребер.
        /// Берет элемент множества направленных ребер, где исходящая вершина - первая. Ребра, попавшие во входящие, из исходящих удаляются.
        /// </summary>
        /// <param name="forwardDirections"></param>
        /// <param name="backwardDirections"></param>
        /// <returns>Таблица: исходящая вершина - следующая вершина</returns>
        private Dictionary<int, int> DirectionsToTable(HashSet<ulong> forwardDirections, HashSet<ulong> backwardDirections)
        {
            foreach (var backwardDirection in backwardDirections)
                forwardDirections.Remove(backwardDirection);

            var table = new Dictionary<int, int>(forwardDirections.Count);

            foreach (var direction in forwardDirections)
            {
                // The upper 32 bits hold the source vertex and the lower 32 bits the target,
                // matching the packing in ApplyDirection.
                var key = (int)(direction >> 32);
                var value = (int)(direction & uint.MaxValue);

                // A source vertex with two outgoing boundary edges, as where two loops touch at
                // one vertex, keeps only the first edge enumerated from the hash set, so which
                // edge survives is not fixed.
                if (table.ContainsKey(key))
                    continue;

                table.Add(key, value);
            }

            return table;
        }

        /// <summary>
        /// Забирает 1 контур из таблицы ребер. Собственно, ребра - это предыдущая - следующая вершина. Отсюда контур - со списком вершин. В результате ребра контура удаляются из таблицы. 
        /// </summary>
        /// <param name="directionsTable"></param>
        /// <returns>Список индексов вершин, составляющих найденный контур</returns>
        private IList<int> ExtractContour(Dictionary<int, int> directionsTable)
        {
            IList<int> indices = new List<int>(directionsTable.Count);
            // Starts from whichever entry the dictionary enumerates first and follows
            // source→target links, removing each used edge. For the loop 1→2→4→3→1 this collects
            // 1,2,4,3,1, and the walk stops at the repeated 1 because its edge was already
            // removed.
            var lastPair = directionsTable.First();

            var butLastVertex = lastPair.Key;
            indices.Add(butLastVertex);

            var lastVertex = lastPair.Value;
            directionsTable.Remove(butLastVertex);

            indices.Add(lastVertex);

            // Walks of three or fewer indices, such as an open chain a,b,c or a two-vertex loop
            // a,b,a, yield null. A single triangle gives 1,2,3,1, which is four entries, so it is
            // returned.
            while (directionsTable.TryGetValue(lastVertex, out var nextVertex))
            {
                directionsTable.Remove(lastVertex);
                indices.Add(nextVertex);
                lastVertex = nextVertex;
            }

            // если найден только 1 треугольник, к примеру, а не контур - возвращаем пусто
            // так как самому алгоритму если вдруг попадается в качестве первого значения треугольник, он на этом не обламывается на определенных условиях, а продолжает строить какие-то странные контуры вместо того, чтобы просто забрать треугольник и закончить
            if (indices.Count <= 3)
                return null;

            // последний индекс (замыкающий) не нужен
            indices.RemoveAt(indices.Count - 1);

            // Each loop vertex appears once because the repeated closing vertex was dropped, so a
            // loop of n edges yields n indices.
            return indices;
        }

        /// <summary>
        /// Records the directed edge from→to, unless its reverse to→from is already recorded; in
        /// that case the reverse is removed and nothing is added. A second copy of an edge in the
        /// same direction is absorbed by the set.
        /// </summary>
        private void ApplyDirection(HashSet<ulong> forwardDirections, HashSet<ulong> backwardDirections, ulong fromPointIndex, ulong toPointIndex)
        {
            // This is the key of the opposite edge to→from, as an earlier triangle would have
            // stored it.
            var direction = (toPointIndex << 32) | fromPointIndex;

            if (forwardDirections.Remove(direction))
                return;

            var reversedDirection = (fromPointIndex << 32) | toPointIndex;
            forwardDirections.Add(reversedDirection);
        }

        #endregion

        #region static member
        /// <summary>
        /// Builds contours for the figures from GetFiguresForUsedIndexes. One vertex becomes a
        /// square, two vertices a rectangle from MeshHelper.CreateRectLineVertices with 0.1, and
        /// three vertices the triangle itself. Figure indices are already zero-based, so Vertices
        /// is read without a shift.
        /// </summary>
        public static MeshContours MakeForUsedIndexes(
            IMeshItemResultDataModel itemResult,
            List<int>[] vertexIndexToTriangle, HashSet<int>[] neighborsVertices, HashSet<int> peaksWithNeighbors)
        {
            var figures = GetFiguresForUsedIndexes(itemResult, vertexIndexToTriangle, neighborsVertices, peaksWithNeighbors);
            var paths = new List<List<IntPoint>>(figures.Count);

            foreach (var figure in figures)
            {
                List<IntPoint> path = null;

                // These defaults keep every point variable assigned when a figure has fewer than
                // three vertices.
                Vector3D vector1 = Vector3D.Zero, vector2 = vector1;
                var point1 = new IntPoint(0L, 0L);
                var point2 = point1;
                var point3 = point1;

                if (figure.Count > 0)
                {
                    vector1 = Vector3D.Vec3Create(itemResult.Vertices[figure[0]]);
                    point1 = Vector3DToIntPoint(vector1);

                    if (figure.Count > 1)
                    {
                        vector2 = Vector3D.Vec3Create(itemResult.Vertices[figure[1]]);
                        point2 = Vector3DToIntPoint(vector2);

                        if (figure.Count > 2)
                        {
                            var vector3 = Vector3D.Vec3Create(itemResult.Vertices[figure[2]]);
                            point3 = Vector3DToIntPoint(vector3);
                        }
                    }
                }

                // For any other count, path stays null and a null entry is added to paths;
                // IsPathsEmpty counts such entries as empty.
                switch (figure.Count)
                {
                    // Offsets of 10000 scaled units equal 1.0 model unit, so a point at (5, 5)
                    // becomes the square from (4, 4) to (6, 6).
                    case 1:
                        {
                            // для точки можно нарисовать квадратик такой, который ближайшие прямые могут перерубить. Минимальный размер - больше пикселя, вроде 2.
                            path = new List<IntPoint>()
                            {
                                new IntPoint(point1.X - 10000, point1.Y - 10000),
                                new IntPoint(point1.X + 10000, point1.Y - 10000),
                                new IntPoint(point1.X + 10000, point1.Y + 10000),
                                new IntPoint(point1.X - 10000, point1.Y + 10000)
                            };
                        }
                        break;

                    case 2:
                        {
                            path = VectorsToPath(MeshHelper.CreateRectLineVertices(vector1, vector2, 0.1));
                        }
                        break;
                    case 3:
                        {
                            path = new List<IntPoint>()
                            {
                                point1, point2, point3
                            };
                        }
                        break;
                }

                paths.Add(path);
            }

            return new MeshContours(paths, itemResult);
        }

        /// <summary>
        /// Replaces ContourPaths with Clipper's non-zero simplification, which removes
        /// self-intersections and merges overlaps; Bounds2D is left as it was.
        /// </summary>
        public void SimplifySelf()
        {
            ContourPaths = Clipper.SimplifyPolygons(ContourPaths, PolyFillType.pftNonZero);
        }

        /// <summary>
        /// The contours simplified (non-zero rule) without the paths whose area is below minArea
        /// (another version's form, called by the violations' merge of islands).
        /// </summary>
        public MeshContours GetSimplifiedContours(double minArea)
        {
            // Area comes from the shoelace formula on scaled coordinates, so minArea is in scaled
            // units squared. A 2×2 model-unit square is 20000×20000, which is an area of 4e8.
            // Products are taken in double so large coordinates don't overflow long arithmetic.
            var paths = Clipper.SimplifyPolygons(ContourPaths, PolyFillType.pftNonZero)
                .Where(path => Math.Abs(path.Select((p, i) => (double)p.X * path[(i + 1) % path.Count].Y - (double)path[(i + 1) % path.Count].X * p.Y).Sum()) / 2 >= minArea)
                .ToList();
            return new MeshContours(paths, Owner);
        }

        /// <summary>
        /// Получение упрощенных контуров
        /// </summary>
        public MeshContours GetSimplifiedContours(double miterLimit, double arcTolerance, double roundOffset)
        {
            // Simplifies, rounds out each polygon by roundOffset, then simplifies the result
            // again. roundOffset is in scaled units, so 10000 grows outlines by 1.0 model unit,
            // and a negative value shrinks them.
            var simplifyPath = Clipper.SimplifyPolygons(ContourPaths, PolyFillType.pftNonZero);

            // если здесь косяк, то карманы без контуров, так как простой блин
            if (!IsPathsEmpty(ContourPaths) && IsPathsEmpty(simplifyPath))
            {
                // When simplification wipes out non-empty contours, the rectangle from Bounds2D
                // takes their place, so there is still a shape to offset.
                simplifyPath = Clipper.SimplifyPolygons(new List<List<IntPoint>>(1)
                    {
                        new List<IntPoint>()
                        {
                            new IntPoint(Bounds2D.MinX, Bounds2D.MinY),
                            new IntPoint(Bounds2D.MinX, Bounds2D.MaxY),
                            new IntPoint(Bounds2D.MaxX, Bounds2D.MaxY),
                            new IntPoint(Bounds2D.MaxX, Bounds2D.MinY),
                        }
                    }
                    , PolyFillType.pftNonZero
                    );
            }

            // With round joins, arcTolerance bounds how far the arc approximation may stray from a
            // true arc, in scaled units.
            var clipperOffset = new ClipperOffset(miterLimit, arcTolerance);
            var newPath = new List<List<IntPoint>>();

            foreach (var path in simplifyPath)
            {
                var resPath = new List<List<IntPoint>>();
                // Each polygon is offset on its own and the offsetter is cleared before the next
                // one, so overlaps between grown polygons are only merged by the final
                // SimplifyPolygons.
                clipperOffset.AddPath(path, JoinType.jtRound, EndType.etClosedPolygon);

                clipperOffset.Execute(ref resPath, roundOffset);
                clipperOffset.Clear();

                newPath.AddRange(resPath);
            }

            // Merges offset results that now overlap, using the non-zero rule.
            newPath = Clipper.SimplifyPolygons(newPath, PolyFillType.pftNonZero);

            return new MeshContours(newPath, Owner);
        }

        /// <summary>
        /// Создает mesh для пунктирной линии из контура
        /// </summary>
        /// <param name="lineWidth"></param>
        /// <returns>
        /// Меш из 2 мешев для линий чередующихся в последовательности по 2. Делается для того, чтобы в одном мешу можно было сменить шейдер и цвет.
        /// По 3 треугольника между штрихами не нужны.
        /// </returns>
        public Mesh[] ToDashedContourMesh(double lineWidth, bool isClosed = true)
        {
            // Only slots 0 and 1 are allocated, because every third dash is skipped and never
            // stored.
            var result = new List<IList<Vector3D>>[3];

            for (var i = 0; i < 2; i++)
                result[i] = new List<IList<Vector3D>>(ContourPaths.Count);

            foreach (var contour in ContourPaths)
            {
                // Contour points are unscaled to model units at z 0 before dashing; 15 and 3 are
                // passed straight to the helper.
                var paths = MeshHelper.GetDashedVector3Path(IntPointsToVectors3D(contour, 0), StandartDashLength, 3, isClosed);

                // The counter restarts for every contour, so each contour's dash pattern begins in
                // mesh 0.
                var i = 0;
                foreach (var path in paths)
                {
                    // The dash at position 2 in each group of three is dropped; dashes 0 to 5 go
                    // to meshes 0, 1, skip, 0, 1, skip.
                    if (i == 2)
                    {
                        i = (i + 1) % 3;
                        continue;
                    }

                    // Only the first and last points of a dash are used, so a dash bending round a
                    // corner becomes a straight capsule.
                    var pointA = path[0];
                    var pointB = path[path.Count - 1];

                    var points = CreateLineContours(new Line3D(pointA, pointB), lineWidth);
                    result[i].Add(points);

                    i = (i + 1) % 3;

                }
            }

            var meshes = new Mesh[2];
            // One index set fits every capsule, because all capsules have 14 points forming a
            // convex outline.
            var indices = MathHelper.GetConvexTriangles(TotalVerticesCount);

            for (var j = 0; j < 2; j++)
            {
                var meshA = new Mesh();
                for (var i = 0; i < result[j].Count; i++)
                    meshA.Add(result[j][i], indices);

                meshes[j] = meshA;
            }

            return meshes;
        }

        /// <summary>
        /// Fills the shared template once. Points 0–6 lie on a radius-0.5 half circle from 90° to
        /// 270° (left of the origin), and points 7–13 on one from 270° to 450° (right). Walking
        /// from 0 to 13 goes counterclockwise round a convex outline, with both caps at the origin
        /// until CreateLineContours moves them apart.
        /// </summary>
        private void CheckTemplateCirclePointsInited()
        {
            if (templateCirclePoints != null)
                return;

            templateCirclePoints = new Vector3D[TotalVerticesCount];

            // округленные края, содержащие конечную окружность (начальная окружность - просто нулевые точки)
            for (var i = 0; i < OneRoundedSideVerticesCount; i++)
            {
                var angle = Math.PI * .5 + FlatLineOneSideDAngle * i;
                templateCirclePoints[i] = Vector3D.Vec3Create(Math.Cos(angle) * LineRadius, Math.Sin(angle) * LineRadius, 0.0);

                angle = Math.PI * 1.5 + FlatLineOneSideDAngle * i;
                templateCirclePoints[OneRoundedSideVerticesCount + i] = Vector3D.Vec3Create(Math.Cos(angle) * LineRadius, Math.Sin(angle) * LineRadius, 0.0);
            }
        }

        /// <summary>
        /// Builds a capsule outline around the segment. The template is rotated so its +X axis
        /// points from PointA to PointB, then scaled by coverRadius. The first cap is moved to
        /// PointA and the second to PointB. Since the template radius is 0.5, passing a line width
        /// w gives radius w/2. For A=(0,0) and B=(0,2) the angle is 90°, and the cap at A bulges
        /// towards -Y.
        /// </summary>
        private Vector3D[] CreateLineContours(Line3D line, double coverRadius)
        {
            CheckTemplateCirclePointsInited();

            // повернули плюский
            var rotateAngle = Math.Atan2(line.PointB.Y - line.PointA.Y, line.PointB.X - line.PointA.X);
            var points = Vector3D.RotatePointsByZ(templateCirclePoints, rotateAngle);

            for (var i = 0; i < OneRoundedSideVerticesCount; i++)
            {
                points[i] = points[i].Scaled(coverRadius);
                points[i].Translate(line.PointA);

                points[OneRoundedSideVerticesCount + i] = points[OneRoundedSideVerticesCount + i].Scaled(coverRadius);
                points[OneRoundedSideVerticesCount + i].Translate(line.PointB);
            }

            return points;
        }

        #endregion

        /// <summary>
        /// Appends the other contour's path objects to ContourPaths and extends Bounds2D by the
        /// other's min and max corners. The bounds stay unchanged if either side has none.
        /// </summary>
        public void AddContour(MeshContours additionalContour)
        {
            ContourPaths.AddRange(additionalContour.ContourPaths);

            if (Bounds2D != null && additionalContour.Bounds2D != null)
            {
                Bounds2D.AddPoint(additionalContour.Bounds2D.MinX, additionalContour.Bounds2D.MinY);
                Bounds2D.AddPoint(additionalContour.Bounds2D.MaxX, additionalContour.Bounds2D.MaxY);
            }
        }

        /// <summary>
        /// True when ContourPaths is null or empty, or when every path has no points.
        /// </summary>
        public bool IsEmpty()
        {
            if (ContourPaths == null)
                return true;

            if (ContourPaths.Count == 0)
                return true;

            foreach (var path in ContourPaths)
            {
                if (path.Count != 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Only vertices are tested, so an edge crossing the rectangle with no vertex inside it
        /// gives false.
        /// </summary>
        public bool HasPointInBound(IntPointBoundRect boundRect)
        {
            if (IsEmpty())
                return false;

            return ContourPaths.Any(x => x.Any(boundRect.Contains));
        }

        /// <summary>
        /// Corners go min-min, max-min, max-max, min-max, which turns the opposite way to the
        /// fallback rectangle in GetSimplifiedContours.
        /// </summary>
        public static List<IntPoint> BoundRectToPath(IntPointBoundRect bounds2D)
        {
            return new List<IntPoint>()
            {
                new IntPoint(bounds2D.MinX, bounds2D.MinY),
                new IntPoint(bounds2D.MaxX, bounds2D.MinY),
                new IntPoint(bounds2D.MaxX, bounds2D.MaxY),
                new IntPoint(bounds2D.MinX, bounds2D.MaxY),
            };
        }
    }
}
