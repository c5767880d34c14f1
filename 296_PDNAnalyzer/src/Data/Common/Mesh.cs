/*
 * Builds and edits triangle meshes and derives flat 2D outlines from result meshes. Mesh keeps a
 * vertex list and triangle index lists that its transform methods change in place, and Add appends
 * another mesh by shifting the new indexes past the vertices already present. MeshContours finds
 * the outline loops of a result child's triangles by cancelling edges that neighbouring triangles
 * share in opposite directions. It turns the loops' X and Y into Clipper integer paths scaled by
 * 10000 and keeps a bounding rectangle of them for overlap tests. Its clipping, offsetting and
 * dashing methods turn paths back into triangles, through LibTessDotNet or a convex triangle
 * template, and add them to Mesh objects at a chosen Z.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Data.DataModel;
using ClipperLib;
namespace PDNAnalyzer.Data.Common
{
    /// <summary>
    /// Vertices and Indexes are only replaced by constructors; every other method edits these lists
    /// in place. Add reads the first three entries of each index list as a triangle of positions
    /// into Vertices.
    /// </summary>
    public  class Mesh

    {
        public Mesh()
        {
            Vertices = new List<Vector3D>();
            Indexes = new List<List<int>>();
        }

        /// <summary>
        /// Goes through the list constructor below, so the copy gets its own vertex list and its
        /// own index lists, and later list edits on either mesh do not reach the other.
        /// </summary>
        public Mesh(Mesh copyFrom)
            : this(copyFrom.Vertices, copyFrom.Indexes)
        {

        }

        public Mesh(List<Vector3D> vertices, List<List<int>> indexes)
        {
            Vertices = new List<Vector3D>( vertices );
            Indexes = new List<List<int>>( indexes.Count );
            foreach( var index in indexes)
            {
                Indexes.Add( new List<int>( index ) );
            }
        }

        public void Add( Mesh addMesh )
        {
            Add( addMesh.Vertices, addMesh.Indexes );
        }

        public void Add(IList<Vector3D> addVertices, List<List<int>> addIndexes)
        {
            // Recorded before the AddRange so the added triangles can be shifted past the existing
            // vertices; e.g. with 4 vertices already present, an added triangle {0, 1, 2} is
            // stored as {4, 5, 6}.
            int oldVerticesCount = Vertices.Count;

            Vertices.AddRange( addVertices );

            List<int>[] newIndexes = new List<int>[addIndexes.Count];
            int indexesCounter = 0;

            foreach(var index in addIndexes)
            {
                // Only positions 0 to 2 are read, so longer index lists are cut to triangles and
                // shorter ones throw an ArgumentOutOfRangeException.
                newIndexes[indexesCounter] = new List<int>() { index[0] + oldVerticesCount, index[1] + oldVerticesCount, index[2] + oldVerticesCount };
                indexesCounter++;
            }

            Indexes.AddRange( newIndexes );
        }

        public void Translate(double offsetX, double offsetY, double offsetZ)
        {
            int vertLength = Vertices.Count;

            for (int vertexIndex = 0; vertexIndex < vertLength; vertexIndex++)
            {
                // The element is read, translated and written back so the list holds the moved
                // value; the single-axis Translate methods below do the same.
                Vector3D vertex = Vertices[vertexIndex];
                vertex.Translate(offsetX, offsetY, offsetZ);
                Vertices[vertexIndex] = vertex;
            }
        }

        public void TranslateByX(double offsetX)
        {
            for (int vertexIndex = 0; vertexIndex < Vertices.Count; vertexIndex++)
            {
                Vector3D vertex = Vertices[vertexIndex];
                vertex.TranslateX(offsetX);
                Vertices[vertexIndex] = vertex;
            }
        }

        public void TranslateByY(double offsetY)
        {
            for (int vertexIndex = 0; vertexIndex < Vertices.Count; vertexIndex++)
            {
                Vector3D vertex = Vertices[vertexIndex];
                vertex.TranslateY(offsetY);
                Vertices[vertexIndex] = vertex;
            }
        }

        public void TranslateByZ(double offsetZ)
        {
            for (int vertexIndex = 0; vertexIndex < Vertices.Count; vertexIndex++)
            {
                Vector3D vertex = Vertices[vertexIndex];
                vertex.TranslateZ(offsetZ);
                Vertices[vertexIndex] = vertex;
            }
        }

        public void Translate(Vector3D offset)
        {
            Translate( offset.X, offset.Y, offset.Z );
        }

        /// <summary>
        /// The angle is in radians, as System.Math.Cos and Sin expect; sine and cosine are worked
        /// out once and reused for every vertex by the overload, which takes sin before cos.
        /// </summary>
        public void RotateByX(double angle)
        {
            double cos = System.Math.Cos( angle );
            double sin = System.Math.Sin( angle );

            RotateByX( sin, cos );
        }

        public void RotateByX(double sin, double cos)
        {
            for (int vertexIndex = 0; vertexIndex < Vertices.Count; vertexIndex++)
            {
                Vertices[vertexIndex] = Vertices[vertexIndex].RotatedByX( sin, cos );
            }
        }

        public void RotateByY(double angle)
        {
            double cos = System.Math.Cos( angle );
            double sin = System.Math.Sin( angle );

            RotateByY( sin, cos );
        }

        public void RotateByY(double sin, double cos)
        {
            for (int vertexIndex = 0; vertexIndex < Vertices.Count; vertexIndex++)
            {
                Vertices[vertexIndex] = Vertices[vertexIndex].RotatedByY( sin, cos );
            }
        }

        public void RotateByZ(double angle)
        {
            double cos = System.Math.Cos( angle );
            double sin = System.Math.Sin( angle );

            RotateByZ( sin, cos );
        }

        public void RotateByZ(double sin, double cos)
        {
            for (int vertexIndex = 0; vertexIndex < Vertices.Count; vertexIndex++)
            {
                Vertices[vertexIndex] = Vertices[vertexIndex].RotatedByZ( sin, cos );
            }
        }

        public void Scale(double scaler)
        {
            for (int vertexIndex = 0; vertexIndex < Vertices.Count; vertexIndex++)
            {
                Vertices[vertexIndex] = Vertices[vertexIndex].Scaled(scaler);
            }
        }

        /// <summary>
        /// Starts from GetEmptyClone of the given child and replaces its Vertices and Patches with
        /// this mesh's data.
        /// </summary>
        public JsonResultChildSynthetic ToJsonResultChild(JsonResultChild originalChild)
        {
            JsonResultChildSynthetic result = JsonResultChildSynthetic.GetEmptyClone(originalChild);

            result.Vertices = new List<IList<double>>(Vertices.Count);
            foreach( var vector in Vertices)
            {
                result.Vertices.Add(vector.AsDoubleTriplet);
            }
            // The new outer list holds the same inner index lists as Indexes, so later in-place
            // edits to those lists also show up in the result.
            result.Patches = new List<IList<int>>( Indexes );

            return result;
        }

        /// <summary>
        /// Two rotations: first about Z by atan2(Y, X) of lookDirection, then about Y by atan2(Z,
        /// X) of that direction after it has been rotated about Z by the negated angle. E.g. for
        /// (0, 2, 0) the Z angle is π/2.
        /// </summary>
        public void RotateByDirection(Vector3D lookDirection)
        {
            double zAngle = System.Math.Atan2( lookDirection.Y, lookDirection.X );

            RotateByZ( zAngle );
            double cos = System.Math.Cos( -zAngle );
            double sin = System.Math.Sin( -zAngle );

            // This call turns lookDirection, not the mesh, so the Y angle below is read from the
            // turned direction.
            lookDirection.RotateByZ( sin, cos );

            double yAngle = System.Math.Atan2( lookDirection.Z, lookDirection.X );

            RotateByY( yAngle );
        }

        /// <summary>
        /// Triangles are stored as lists of positions into Vertices.
        /// </summary>
        public List<Vector3D> Vertices { get; private set; }
        public List<List<int>> Indexes { get; private set; }
    }

    /// <summary>
    /// Holds closed 2D outlines as Clipper integer paths, the result child they belong to, and a
    /// bounding rectangle built from the paths.
    /// </summary>
    public class MeshContours
    {
        /// <summary>
        /// True for a null list, an empty list, or one where every path is null or has no points;
        /// it stops at the first path that has points.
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

        private static List<IntPoint> VectorsToPath(IList<Vector3D> vectors)
        {
            List<IntPoint> result = new List<IntPoint>( vectors.Count );
            foreach( var vector in vectors)
            {
                result.Add( Vector3DToIntPoint( vector ) );
            }
            return result;
        }

        private static List<IntPoint> ContourIndicesToPath(IList<int> contourIndices, JsonResultChild jsonResultChild, int indexShifting)
        {
            List<IntPoint> result = new List<IntPoint>( contourIndices.Count );
            foreach( var contourIndice in contourIndices )
            {
                result.Add( VertexToIntPoint( jsonResultChild.Vertices[contourIndice + indexShifting] ) );
            }
            return result;
        }

        /// <summary>
        /// Clipper works on integers, so coordinates are multiplied by 10000 when they enter paths
        /// and by 1/10000 when they leave; e.g. X = 1.23456 becomes 12345.6, which IntPoint stores
        /// as an integer.
        /// </summary>
        private static readonly double DoubleScaler = 10000;
        private static readonly double DoubleUnscaler = 1 / 10000.0;

        private static IntPoint VertexToIntPoint(IList<double> vertex)
        {
            // Only X and Y are kept; Z is dropped.
            return new IntPoint( vertex[0] * DoubleScaler, vertex[1] * DoubleScaler );
        }

        private static IntPoint Vector3DToIntPoint(Vector3D vector3d)
        {
            return new IntPoint( vector3d.X * DoubleScaler, vector3d.Y * DoubleScaler );
        }

        /// <summary>
        /// With exactly one vertex in the set the result is that single vertex, and with none it is
        /// empty. Otherwise each triangle touching whichever vertex the set enumerates first yields
        /// a figure made of those of its corners that are in the set.
        /// </summary>
        private static List<List<int>> GetFiguresForUsedIndexes(JsonResultChild jsonResultChild, List<int>[] vertexIndexToTriangle, HashSet<int>[] neighborsVertices, HashSet<int> peaksWithNeighbors)
        {
            List<List<int>> result = new List<List<int>>();

            if (peaksWithNeighbors.Count == 1)
            {
                result.Add( new List<int>() { peaksWithNeighbors.FirstOrDefault() } );
            }

            if (peaksWithNeighbors.Count < 2)
                return result;

            int usedIndex = peaksWithNeighbors.FirstOrDefault();

            foreach( var triangleIndex in vertexIndexToTriangle[usedIndex])
            {
                List<int> resultTriangle = new List<int>();
                for (int i = 0; i < 3; i++)
                {
                    // Patch values are shifted down by one so they can be compared with the vertex
                    // indexes held in the set.
                    int anIndex = jsonResultChild.Patches[triangleIndex][i] - 1;

                    if( peaksWithNeighbors.Contains(anIndex))
                    {
                        resultTriangle.Add( anIndex );
                    }
                }

                result.Add( resultTriangle );
            }

            return result;
        }

        public List<List<IntPoint>> ContourPaths { get; private set; }
        public IntPointBoundRect Bounds2D { get; private set; }
        public JsonResultChild Owner { get; private set; }

        /// <summary>
        /// The given path list is stored as is, not copied, so later changes through either
        /// reference are shared; Bounds2D is computed once here.
        /// </summary>
        public MeshContours(List<List<IntPoint>> contourPaths, JsonResultChild owner)
        {
            ContourPaths = contourPaths;
            Owner = owner;

            Bounds2D = new IntPointBoundRect( ContourPaths );
        }

        /// <summary>
        /// Outlines are found over every triangle in Patches.
        /// </summary>
        public MeshContours(JsonResultChild jsonResultChild)
        {
            Owner = jsonResultChild;
            IList<IList<int>> contoursIndices = FindContours( jsonResultChild.Patches );
            ContourPaths = ContoursIndicesToPaths( contoursIndices, jsonResultChild );

            Bounds2D = new IntPointBoundRect( ContourPaths );
        }

        /// <summary>
        /// islandTriangles are positions in Patches; only those triangles take part in finding
        /// outlines.
        /// </summary>
        public MeshContours(JsonResultChild jsonResultChild, List<int> islandTriangles)
        {
            Owner = jsonResultChild;
            IList<IList<int>> contoursIndices = FindContours( islandTriangles, jsonResultChild.Patches );
            ContourPaths = ContoursIndicesToPaths( contoursIndices, jsonResultChild );

            Bounds2D = new IntPointBoundRect( ContourPaths );
        }

        /// <summary>
        /// Only bounding rectangles are compared, so two outlines whose boxes overlap count as
        /// intersecting even if the outlines themselves never touch.
        /// </summary>
        public bool HaveIntersection(MeshContours withContour)
        {
            return Bounds2D.HaveIntersection( withContour.Bounds2D );
        }

        /// <summary>
        /// Returns true at the first overlapping rectangle; an empty sequence gives false.
        /// </summary>
        public bool HaveIntersection(IEnumerable<MeshContours> withContours)
        {
            foreach( var contour in withContours )
            {
                if (HaveIntersection( contour ))
                    return true;
            }

            return false;
        }

        public double GetIntersectionCoeff(MeshContours withContour, double extendBound)
        {
            return Bounds2D.GetIntersectionCoeff( withContour.Bounds2D, extendBound );
        }

        /// <summary>
        /// Keeps the parts of the line outlines that fall inside this object's outlines,
        /// triangulates them, and adds the triangles to the given mesh at one or two heights.
        /// </summary>
        public void ClipAndTriangulateLines( List<IList<Vector3D>> linesContours, double zcenter, double zwidth, bool needTopLayer, bool needBottomLayer, Mesh mesh)
        {
            List<List<IntPoint>> linesContourPaths = VectorsToPaths( linesContours );
            List<List<IntPoint>> linesClips = Clip( linesContourPaths, ContourPaths );

            // The clipped pieces are triangulated once, and the same triangles are placed at two
            // heights: e.g. zcenter 1 and zwidth 0.2 give the top layer Z 1.1 and the bottom layer
            // Z 0.9.
            TriangulatePaths( linesClips, out int[][] templateIndexes, out LibTessDotNet.Double.Vec3[] templateVertices );
            // Mesh.Add shifts the template indexes past the mesh's current vertices, so the two
            // layers get separate vertices.
            if (needTopLayer)
            mesh.Add( Vec3ListToVector3DList( templateVertices, zcenter + zwidth * 0.5 ), ConvertIndices( templateIndexes ) );
            if(needBottomLayer)
            mesh.Add( Vec3ListToVector3DList( templateVertices, zcenter - zwidth * 0.5 ), ConvertIndices( templateIndexes ) );
        }

        private List<List<int>> ConvertIndices(int[][] templateIndexes)
        {
            int tempLength = templateIndexes.Length;
            List<List<int>> result = new List<List<int>>(tempLength );
            for (int i = 0; i < tempLength; i++)
            {
                result.Add( new List<int>( templateIndexes[i] ) );
            }

            return result;
        }

        private List<Vector3D> Vec3ListToVector3DList(LibTessDotNet.Double.Vec3[] vec3s, double forcedZ)
        {
            List<Vector3D> result = new List<Vector3D>( vec3s.Length );
            foreach (var vec3 in vec3s)
            {
                result.Add( Vector3D.Vec3Create( vec3.X, vec3.Y, forcedZ ) );
            }
            return result;
        }

        /// <summary>
        /// Keeps the parts of the subject paths lying inside the clip paths; both sets are closed
        /// and filled with the nonzero rule, and the Clipper is cleared after the run.
        /// </summary>
        private List<List<IntPoint>> Clip(List<List<IntPoint>> subject, List<List<IntPoint>> clip)
        {
            List<List<IntPoint>> solution = new List<List<IntPoint>>();
            var clipper = new Clipper( 0 );
            clipper.AddPaths( subject, PolyType.ptSubject, true );
            clipper.AddPaths( clip, PolyType.ptClip, true );
            clipper.Execute( ClipType.ctIntersection, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero );

            clipper.Clear();

            return solution;
        }

        /// <summary>
        /// Each path is added as a contour declared clockwise and tessellated with the even-odd
        /// rule into polygons of at most three vertices, so each element is a triangle read from
        /// the flat Elements array.
        /// </summary>
        private void TriangulatePaths(List<List<IntPoint>> paths, out int[][] templateIndexes, out LibTessDotNet.Double.Vec3[] templateVertices)
        {
            LibTessDotNet.Double.Tess tess = new LibTessDotNet.Double.Tess();

            foreach (var path in paths)
            {
                LibTessDotNet.Double.ContourVertex[] contour = PathToContour( path );

                tess.AddContour( contour, LibTessDotNet.Double.ContourOrientation.Clockwise );
            }

            tess.Tessellate( LibTessDotNet.Double.WindingRule.EvenOdd, LibTessDotNet.Double.ElementType.Polygons, 3 );

            templateIndexes = new int[tess.ElementCount][];

            for (int i = 0; i < tess.ElementCount; ++i)
            {
                // Element i occupies Elements[3i] to Elements[3i + 2]; e.g. the second triangle
                // reads Elements[3], [4] and [5].
                int start = i * 3;

                templateIndexes[i] = new int[] { tess.Elements[start], tess.Elements[start + 1], tess.Elements[start + 2] };
            }

            int verticesCount = tess.VertexCount;
            templateVertices = new LibTessDotNet.Double.Vec3[verticesCount];

            for (int i = 0; i < verticesCount; ++i)
            {
                templateVertices[i] = tess.Vertices[i].Position;
            }
        }

        private LibTessDotNet.Double.ContourVertex[] PathToContour(List<IntPoint> path)
        {
            LibTessDotNet.Double.ContourVertex[] result = new LibTessDotNet.Double.ContourVertex[path.Count];

            int counter = 0;
            foreach (var point in path)
            {
                LibTessDotNet.Double.ContourVertex vertex = IntPointToCVertex( point );
                result[counter++] = vertex;
            }

            return result;
        }

        private LibTessDotNet.Double.ContourVertex IntPointToCVertex(IntPoint point)
        {
            var vertex = new LibTessDotNet.Double.ContourVertex();
            // Undoes the 10000 scaling, so point (15000, -2500) becomes (1.5, -0.25).
            vertex.Position.X = DoubleUnscaler * point.X;
            vertex.Position.Y = DoubleUnscaler * point.Y;
            vertex.Position.Z = 0.0f;

            return vertex;
        }

        private Vector3D IntPointToVector3D(IntPoint point, double z)
        {
            return Vector3D.Vec3Create( DoubleUnscaler * point.X, DoubleUnscaler * point.Y, z );
        }

        private List<Vector3D> IntPointsToVectors3D(List<IntPoint> points, double z)
        {
            List<Vector3D> result = new List<Vector3D>( points.Count );
            foreach (var point in points)
            {
                result.Add( IntPointToVector3D( point, z ) );
            }

            return result;
        }

        /// <summary>
        /// For each list, drops Z and scales X and Y by 10000; the order of lists and points is
        /// kept.
        /// </summary>
        public static List<List<IntPoint>> VectorsToPaths(List<IList<Vector3D>> vectorsLists)
        {
            List<List<IntPoint>> result = new List<List<IntPoint>>(vectorsLists.Count );
            foreach( var vectors in vectorsLists)
            {
                result.Add( VectorsToPath( vectors ) );
            }

            return result;
        }

        private List<List<IntPoint>> ContoursIndicesToPaths(IList<IList<int>> contoursIndices, JsonResultChild jsonResultChild)
        {
            List<List<IntPoint>> result = new List<List<IntPoint>>(contoursIndices.Count );
            foreach( var contourIndices in contoursIndices)
            {
                // The -1 shift maps each patch value to a position in the child's Vertices.
                result.Add( ContourIndicesToPath( contourIndices, jsonResultChild, -1 ) );
            }
            return result;
        }

        /// <summary>
        /// Gathers the chosen triangles from allPatches and runs the same outline search on just
        /// those.
        /// </summary>
        private IList<IList<int>> FindContours(IList<int> triangles, IList<IList<int>> allPatches)
        {
            IList<IList<int>> patches = new List<IList<int>>( triangles.Count );

            foreach( var triangle in triangles )
            {
                patches.Add( allPatches[triangle] );
            }

            return FindContours( patches );
        }

        /// <summary>
        /// Every triangle adds its three directed edges, and an edge cancels when the opposite edge
        /// is already recorded. E.g. triangles (1, 2, 3) and (1, 3, 4) record 1→2, 2→3, 3→1; then
        /// 1→3 cancels 3→1, and 3→4, 4→1 are added, leaving the outline 1→2→3→4→1.
        /// </summary>
        private IList<IList<int>> FindContours(IList<IList<int>> patches)
        {
            HashSet<ulong> forwardDirections = new HashSet<ulong>();
            HashSet<ulong> backwardDirections = new HashSet<ulong>();
            foreach (var patch in patches)
            {
                ulong startIndex = (ulong) patch[0];
                ulong middleIndex = (ulong) patch[1];
                ulong endIndex = (ulong) patch[2];

                ApplyDirection( forwardDirections, backwardDirections, startIndex, middleIndex );
                ApplyDirection( forwardDirections, backwardDirections, middleIndex, endIndex );
                ApplyDirection( forwardDirections, backwardDirections, endIndex, startIndex );
            }

            Dictionary<int, int> directionsTable = DirectionsToTable( forwardDirections, backwardDirections );

            if (directionsTable == null)
                return null;

            IList<IList<int>> contourPaths = new List<IList<int>>();

            while (directionsTable.Count > 0)
            {
                IList<int> contourPath = ExtractContour( directionsTable );
                // A null contour ends the loop, leaving any remaining table entries unused.
                if (contourPath == null)
                    break;
                contourPaths.Add( contourPath );
            }

            return contourPaths;
        }

        /// <summary>
        /// Builds a lookup from each outline edge's start vertex to its end vertex; any edge also
        /// found in backwardDirections is dropped first.
        /// </summary>
        private Dictionary<int, int> DirectionsToTable(HashSet<ulong> forwardDirections, HashSet<ulong> backwardDirections)
        {
            //remove backward Directions from Forward
            foreach (var backwardDirection in backwardDirections)
            {
                forwardDirections.Remove( backwardDirection );
            }

            

            //if forwardDirections have directions "1 -> 2, 1 -> 3" - Bad data
            Dictionary<int, int> directionsTable = new Dictionary<int, int>( forwardDirections.Count );
            foreach (ulong forwardDirection in forwardDirections)
            {
                // Decodes the key written by ApplyDirection: start in the high 32 bits, end in the
                // low 32 bits.
                int startIndex = (int) ( forwardDirection >> 32 );
                int endIndex = (int) ( forwardDirection & 0xFFFFFFFF );
                // When two edges leave the same vertex, only the first one enumerated is kept.
                if (!directionsTable.ContainsKey( startIndex ))
                {
                    directionsTable.Add( startIndex, endIndex );
                }
            }

            return directionsTable;
        }

        /// <summary>
        /// Takes the first table entry and follows start-to-end links, removing each entry it uses,
        /// until no entry starts at the current end. For 1→2, 2→3, 3→4, 4→1 the walk gives [1, 2,
        /// 3, 4, 1]; the final 1 repeats the start and is removed, leaving [1, 2, 3, 4].
        /// </summary>
        private IList<int> ExtractContour(Dictionary<int, int> directionsTable)
        {
            IList<int> result = new List<int>( directionsTable.Count );

            var firstPair = directionsTable.First();

            int firstKey = firstPair.Key;
            result.Add( firstKey );

            int lastValue = firstPair.Value;
            directionsTable.Remove( firstKey );

            result.Add( lastValue );

            while (directionsTable.TryGetValue( lastValue, out int newValue ))
            {
                directionsTable.Remove( lastValue );
                result.Add( newValue );
                lastValue = newValue;
            }

            // Walks of three points or fewer, such as [a, b, a] from two opposite edges, give null
            // instead of a contour.
            if (result.Count <= 3)
                return null;

            result.RemoveAt( result.Count - 1 );


            return result;
        }

        /// <summary>
        /// The key holds from in the high 32 bits and to in the low 32 bits. If the opposite edge
        /// was already recorded, both cancel; otherwise this edge is recorded, so edges shared by
        /// triangles of the same winding vanish and only outline edges stay.
        /// </summary>
        private void ApplyDirection(HashSet<ulong> forwardDirections, HashSet<ulong> backwardDirections, ulong fromPointIndex, ulong toPointIndex)
        {
            ulong backwardDirection = ( toPointIndex << 32 ) | fromPointIndex;
            if (forwardDirections.Remove( backwardDirection ))
            {
                return;
            }

            ulong forwardDirection = ( fromPointIndex << 32 ) | toPointIndex;
            forwardDirections.Add( forwardDirection );
        }

        /// <summary>
        /// Turns each figure into a small closed path around its vertices: one vertex becomes a
        /// square, two a path from MeshTools.CreateRectLineVertices with 0.1, and three the
        /// triangle itself.
        /// </summary>
        public static MeshContours MakeForUsedIndexes(JsonResultChild jsonResultChild, List<int>[] vertexIndexToTriangle, HashSet<int>[] neighborsVertices, HashSet<int> peaksWithNeighbors)
        {
            List<List<int>> figures = GetFiguresForUsedIndexes( jsonResultChild, vertexIndexToTriangle, neighborsVertices, peaksWithNeighbors );

            List<List<IntPoint>> figuresPaths = new List<List<IntPoint>>( figures.Count );

            foreach( var aFigure in figures)
            {
                List<IntPoint> path = null;

                Vector3D mainPoint = Vector3D.Zero, secondPoint = Vector3D.Zero;
                IntPoint mainIntPoint = new IntPoint(), secondIntPoint = new IntPoint(), thirdIntPoint = new IntPoint();

                // Points are read only as far as the figure has entries; unread points keep their
                // default values, which the switch below does not use.
                if(aFigure.Count > 0)
                { 
                    mainPoint = Vector3D.Vec3Create(jsonResultChild.Vertices[aFigure[0]]);
                    mainIntPoint = Vector3DToIntPoint( mainPoint );
                    if (aFigure.Count > 1)
                    {
                        secondPoint = Vector3D.Vec3Create(jsonResultChild.Vertices[aFigure[1]]);
                        secondIntPoint = Vector3DToIntPoint( secondPoint );
                        if (aFigure.Count > 2)
                        {
                            thirdIntPoint = Vector3DToIntPoint(Vector3D.Vec3Create(jsonResultChild.Vertices[aFigure[2]]));
                        }
                    }
                }

                switch(aFigure.Count)
                {
                    // A half-size of 10000 integer units is 1.0 in source units, so a vertex at
                    // (2, 3) gives the square from (1, 2) to (3, 4).
                    case 1:
                        {
                            double devScaler = 10000;
                            path = new List<IntPoint>() { new IntPoint(mainIntPoint.X - devScaler, mainIntPoint.Y - devScaler),
                            new IntPoint(mainIntPoint.X + devScaler, mainIntPoint.Y - devScaler),
                            new IntPoint(mainIntPoint.X + devScaler, mainIntPoint.Y + devScaler),
                            new IntPoint(mainIntPoint.X - devScaler, mainIntPoint.Y + devScaler)};
                            break;
                        }
                    case 2:
                        {
                            path = VectorsToPath( MeshTools.CreateRectLineVertices( mainPoint, secondPoint, 0.1 ) );
                            break;
                        }
                    case 3:
                        {
                            path = new List<IntPoint>() { mainIntPoint, secondIntPoint, thirdIntPoint };
                            break;
                        }
                }

                // A figure with no entries leaves path null, and it is still added; IsPathEmpty
                // treats such a path as empty.
                figuresPaths.Add( path );
            }


            return new MeshContours( figuresPaths, jsonResultChild ); 
        }

        /// <summary>
        /// Rewrites the paths in place with Clipper's nonzero simplification, which removes
        /// self-intersections; Bounds2D is not recomputed.
        /// </summary>
        public void SimplifySelf()
        {
            ContourPaths = Clipper.SimplifyPolygons( ContourPaths, PolyFillType.pftNonZero );
        }

        /// <summary>
        /// Simplifies the outlines, offsets each one with round joins, and merges the results into
        /// a new object with the same Owner and a freshly built bounding rectangle.
        /// </summary>
        public MeshContours GetSimplifiedContours(double miterLimit, double arcTolerance, double roundOffset)
        {
            List<List<IntPoint>> selfSimplified = Clipper.SimplifyPolygons( ContourPaths, PolyFillType.pftNonZero );

            // When simplifying removes everything although the original had points, the bounding
            // rectangle of the original is simplified and used in its place.
            if(!IsPathsEmpty( ContourPaths ) && IsPathsEmpty(selfSimplified))
            {
                List<List<IntPoint>> devContour = new List<List<IntPoint>>() { new List<IntPoint>() { Bounds2D.MinXY, new IntPoint(Bounds2D.MinXY.X, Bounds2D.MaxXY.Y), Bounds2D.MaxXY, new IntPoint(Bounds2D.MaxXY.X, Bounds2D.MinXY.Y) } };
                selfSimplified = Clipper.SimplifyPolygons( devContour, PolyFillType.pftNonZero );
            }

            ClipperOffset clipperOffset = new ClipperOffset( miterLimit, arcTolerance );
            List<List<IntPoint>> result = new List<List<IntPoint>>();
            foreach (var contour in selfSimplified)
            {
                List<List<IntPoint>> solution = new List<List<IntPoint>>();
                clipperOffset.AddPath( contour, JoinType.jtRound, EndType.etClosedPolygon );
                // The offset is in scaled integer units, so roundOffset 5000 moves the edges by
                // 0.5 in source units.
                clipperOffset.Execute( ref solution, roundOffset);
                clipperOffset.Clear();

                result.AddRange( solution );
            }

            // A final nonzero simplification merges offset outlines that overlap.
            result = Clipper.SimplifyPolygons( result, PolyFillType.pftNonZero );

            return new MeshContours( result, Owner );
        }

        /// <summary>
        /// Dash length passed to MeshTools.GetDashedVector3Path, in the same units as the unscaled
        /// contour points.
        /// </summary>
        private static readonly double StandartDashLength = 15;
        /// <summary>
        /// Splits every outline into pieces, keeps two of each three consecutive pieces, and
        /// returns two meshes, one per kept position, each built from LineContours of lineWidth
        /// over the pieces' end points.
        /// </summary>
        public Mesh[] ToDashedContourMesh(double lineWidth, bool isClosed = true)
        {
            List<IList<Vector3D>>[] allDashedVector3Paths = new List<IList<Vector3D>>[3];

            // Only groups 0 and 1 get lists; group 2 is never written because its pieces are
            // skipped.
            for (int i = 0; i < allDashedVector3Paths.Length-1; i++)
            {
                allDashedVector3Paths[i] = new List<IList<Vector3D>>(ContourPaths.Count);
            }

            foreach (var contour in ContourPaths)
            {
                // Contour points are turned back to source units at Z 0 and split by
                // MeshTools.GetDashedVector3Path with dash length 15 and argument 3; the counter
                // below restarts for each contour.
                List<List<Vector3D>> dashedVector3Path = MeshTools.GetDashedVector3Path( IntPointsToVectors3D( contour, 0 ), StandartDashLength, 3, isClosed );

                int counter = 0;
                foreach (var aDashedVector3Path in dashedVector3Path)
                {
                    // Pieces cycle through groups 0, 1, 2 and every third is skipped, so with
                    // pieces p0 to p5 group 0 gets p0 and p3, and group 1 gets p1 and p4.
                    if(counter == 2)
                    {
                        counter = (counter + 1) % 3;
                        continue;
                    }

                    // Only the end points of each piece are used: lastVector is its first point
                    // and firstVector its last, and the segment between them goes to
                    // LineContours.Create with lineWidth.
                    var lastVector = aDashedVector3Path[0];
                    var firstVector = aDashedVector3Path[aDashedVector3Path.Count - 1];

                    var lineContour = LineContours.Create( new Line3D( lastVector, firstVector ), lineWidth );

                    allDashedVector3Paths[counter].Add( lineContour );

                    counter = (counter + 1) % 3;
                }
            }

            Mesh[] result = new Mesh[2];


            // The same triangle template from Math.GetConvexTriangles(14) is added for every line
            // contour; Add shifts its indexes past the vertices already present, so each contour
            // gets its own triangles.
            var convexTriangles = Math.GetConvexTriangles( 14 );

            for (int i = 0; i < result.Length; i++)
            {
                Mesh mesh = new Mesh();
                for (int j = 0; j < allDashedVector3Paths[i].Count; j++)
                {
                    mesh.Add( allDashedVector3Paths[i][j], convexTriangles );
                }

                result[i] = mesh;
            }

            return result;
        }

        /// <summary>
        /// Paths are appended by reference. The rectangle grows by the other rectangle's corners
        /// only when both rectangles exist; otherwise it is left unchanged.
        /// </summary>
        public void AddContour(MeshContours additionalContour)
        {
            ContourPaths.AddRange( additionalContour.ContourPaths );

            if (!ReferenceEquals( Bounds2D, null ) && !ReferenceEquals( additionalContour.Bounds2D, null ))
            {
                Bounds2D.AddPoint( additionalContour.Bounds2D.MinXY );
                Bounds2D.AddPoint( additionalContour.Bounds2D.MaxXY );
            }
        }

        /// <summary>
        /// True for a null or empty path list, or when every path has no points.
        /// </summary>
        public bool IsEmpty()
        {
            if (ContourPaths == null)
                return true;

            if (ContourPaths.Count == 0)
                return true;

            foreach (var aPath in ContourPaths)
            {
                if (aPath.Count != 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Tests each point with boundRect.Contains and returns true at the first hit; an empty
        /// contour set returns false without calling it.
        /// </summary>
        public bool HasPointInBound(IntPointBoundRect boundRect)
        {
            if (IsEmpty())
                return false;

            return ContourPaths.Any( (x) => x.Any( ( y) => boundRect.Contains(y) ) );
        }

    }
}
