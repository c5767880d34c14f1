/*
 * Builds small meshes that draw a segment as a flat strip or as two crossing strips, derives
 * adjacency tables from triangle index lists, runs breadth-first flood fills and island splits
 * over those tables, cuts polylines into dash pieces, and fits a radius to points on one Z level.
 * GatherNeighborsVertices produces the per-vertex sets that FindPeaks and FillNetByDescending
 * walk, and neighbor arrays go to DivideNeighborsIntoIslands, which grows each island through
 * FillMarker. The line-list overload of GetDashedVector3Path chains lines into point paths for the
 * point overload, which measures them with GetPathLength. GatherNeighborsVertices and
 * CreateMapVertexIndexToTriangle read one-based vertex indexes, while GatherNeighborsTriangles
 * uses indexes as given.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Data.Common.VectorTypes;

namespace PDNAnalyzer.Data.Common
{
    public static class MeshTools
    {
        #region delicate mesh

        /// <summary>
        /// Pairs the four corners from CreateRectLineVertices with the shared two-triangle index
        /// list, giving one flat quad along the segment.
        /// </summary>
        public static Mesh CreateRectLineMesh(Vector3D pointA, Vector3D pointB, double lineWidth)
        {
            return new Mesh(CreateRectLineVertices(pointA, pointB, lineWidth), rectIndexes);
        }

        #region Private Vars

        /// <summary>
        /// Splits the quad 0-1-2-3 along its diagonal 0-2; the same list instance is passed to
        /// every mesh built by CreateRectLineMesh.
        /// </summary>
        private static List<List<int>> rectIndexes = new List<List<int>>()
        {
            new List<int>() {0, 1, 2}, new List<int>() {0, 2, 3}
        };

        #endregion

        /// <summary>
        /// Returns four corners that walk the strip's outline: pointA side plus, pointB side plus,
        /// pointB side minus, pointA side minus, where plus and minus are the sign of the sideways
        /// offset; this order is what rectIndexes expects.
        /// </summary>
        public static List<Vector3D> CreateRectLineVertices(Vector3D pointA, Vector3D pointB, double lineWidth)
        {
            // directA is the segment direction scaled to half the width; it is added at pointA and
            // subtracted at pointB, so the two ends shift by half the width along the line in
            // opposite senses.
            Vector3D directA = Vector3D.Vec3Create(pointB, pointA);
            directA.Normalize();
            directA = directA.Scaled(lineWidth * 0.5);

            // directB is directA turned a quarter turn in the XY plane with its Z kept, so for a
            // line lying in XY it is the sideways offset; a line along X with width 1 gives
            // directA of (±0.5, 0, 0) and directB of (0, ∓0.5, 0), a strip 1 wide.
            Vector3D directB = Vector3D.Vec3Create(directA.Y, -directA.X, directA.Z);

            return new List<Vector3D>()
            {
                Vector3D.Vec3Create(
                    pointA.X + directA.X + directB.X,
                    pointA.Y + directA.Y + directB.Y,
                    pointA.Z + directA.Z + directB.Z
                ),
                Vector3D.Vec3Create(
                    pointB.X - directA.X + directB.X,
                    pointB.Y - directA.Y + directB.Y,
                    pointB.Z - directA.Z + directB.Z
                ),
                Vector3D.Vec3Create(
                    pointB.X - directA.X - directB.X,
                    pointB.Y - directA.Y - directB.Y,
                    pointB.Z - directA.Z - directB.Z
                ),
                Vector3D.Vec3Create(
                    pointA.X + directA.X - directB.X,
                    pointA.Y + directA.Y - directB.Y,
                    pointA.Z + directA.Z - directB.Z
                )
            };
        }

        /// <summary>
        /// Produces eight vertices placed around the segment's axis and four triangles forming two
        /// quads that both contain the axis, each as wide as lineWidth.
        /// </summary>
        public static Mesh CreateBoxLineMesh(Vector3D pointA, Vector3D pointB, double lineWidth)
        {
            double lineAAProjectionX = pointB.X - pointA.X;
            double lineAAProjectionY = pointB.Y - pointA.Y;
            double lineAAProjectionZ = pointB.Z - pointA.Z;
            double lineAAProjectionXY_squared = lineAAProjectionX * lineAAProjectionX +
                                                lineAAProjectionY * lineAAProjectionY;
            // A segment whose squared length is below double.Epsilon yields an empty Mesh before
            // any normalization is attempted.
            if (lineAAProjectionXY_squared + lineAAProjectionZ * lineAAProjectionZ < double.Epsilon)
            {
                //Requested line is empty, hence return an empty mesh
                return new Mesh();
            }

            Vector3D mainLineNormal;
            // The reference direction is Up unless the segment has no XY extent, that is it runs
            // along Z, in which case Left is used.
            if (lineAAProjectionXY_squared > double.Epsilon)
            {
                mainLineNormal = Vector3D.Vec3Add(pointA, Vector3D.Up);
            }
            else
            {
                mainLineNormal = Vector3D.Vec3Add(pointA, Vector3D.Left);
            }

            Vector3D mainLineDirect = Vector3D.Vec3Sub(pointB, pointA);
            mainLineDirect.Normalize();
            Vector3D topDirect = Vector3D.Vec3Sub(mainLineNormal, pointA);
            topDirect.Normalize();

            // The two cross products give unit axes perpendicular to the segment and to each
            // other; they span the disc the corners are placed on.
            Vector3D prLineDirectY = Vector3D.Vec3Cross(topDirect, mainLineDirect);
            prLineDirectY.Normalize();
            Vector3D prLineDirectX = Vector3D.Vec3Cross(prLineDirectY, mainLineDirect);
            prLineDirectX.Normalize();

            var verticesArray = new List<Vector3D>(8);
            for (int i = 0; i < 4; i++)
            {
                double turnAngle = System.Math.PI / 2 * i;
                // The four corners sit at quarter turns on a disc of radius half the line width.
                var pnt = Math.GetOnDiscPoint(prLineDirectY, prLineDirectX, lineWidth * 0.5, turnAngle);

                // Each disc point is placed at both ends, so corner i sits at index 2i near pointA
                // and at index 2i+1 near pointB.
                verticesArray.Add(pnt.GetTranslated(pointA));
                verticesArray.Add(pnt.GetTranslated(pointB));
            }

            // Corners 0 and 2 are half a turn apart, as are corners 1 and 3, so quad 0-1-5-4 and
            // quad 2-3-7-6 each pass through the axis and cross each other there.
            var indexesArray = new List<List<int>>()
            {
                new List<int>() {0, 1, 5},
                new List<int>() {0, 5, 4},
                new List<int>() {2, 3, 7},
                new List<int>() {2, 7, 6}
            };
            return new Mesh(verticesArray, indexesArray);
        }

        #endregion

        /// <summary>
        /// Finds, for each triangle, the triangles that share an edge with it: a first pass records
        /// which triangle owns each directed edge, and a second pass looks up each triangle's edges
        /// in reverse.
        /// </summary>
        public static List<int>[] GatherNeighborsTriangles(IList<IList<int>> triangles)
        {
            List<int>[] neighbors = new List<int>[triangles.Count];
            Dictionary<ulong, int> lineToTriangleMap = new Dictionary<ulong, int>(triangles.Count * 3);

            int triangleIndex = 0;
            foreach (var triangle in triangles)
            {
                ulong lineAB, lineBC, lineCA;
                {
                    ulong idxA = (ulong) triangle[0];
                    ulong idxB = (ulong) triangle[1];
                    ulong idxC = (ulong) triangle[2];

                    // A directed edge is packed into one key with the start index in the high 32
                    // bits and the end index in the low 32 bits, so any two non-negative int
                    // indexes give a distinct key.
                    lineAB = (idxA << 32) | idxB;
                    lineBC = (idxB << 32) | idxC;
                    lineCA = (idxC << 32) | idxA;
                }

                // When several triangles share the same directed edge, the first one in the list
                // keeps it.
                if (!lineToTriangleMap.ContainsKey(lineAB))
                {
                    lineToTriangleMap.Add(lineAB, triangleIndex);
                }

                if (!lineToTriangleMap.ContainsKey(lineBC))
                {
                    lineToTriangleMap.Add(lineBC, triangleIndex);
                }

                if (!lineToTriangleMap.ContainsKey(lineCA))
                {
                    lineToTriangleMap.Add(lineCA, triangleIndex);
                }


                triangleIndex++;
            }

            // Consistently wound neighbors traverse a shared edge in opposite directions; for
            // example, triangle [0,1,2] looks up key 2→1 and finds triangle [2,1,3], whose first
            // edge is 2→1.
            triangleIndex = 0;
            foreach (var triangle in triangles)
            {
                ulong lineBA, lineCB, lineAC;
                {
                    ulong idxA = (ulong) triangle[0];
                    ulong idxB = (ulong) triangle[1];
                    ulong idxC = (ulong) triangle[2];

                    lineBA = (idxB << 32) | idxA;
                    lineCB = (idxC << 32) | idxB;
                    lineAC = (idxA << 32) | idxC;
                }

                // Holds up to three neighbor indexes in edge order BA, CB, AC; a triangle with no
                // matching edge gets an empty list rather than null.
                List<int> neighborIDXs = new List<int>(3);
                if (lineToTriangleMap.TryGetValue(lineBA, out int neighborIdx))
                {
                    neighborIDXs.Add(neighborIdx);
                }

                if (lineToTriangleMap.TryGetValue(lineCB, out neighborIdx))
                {
                    neighborIDXs.Add(neighborIdx);
                }

                if (lineToTriangleMap.TryGetValue(lineAC, out neighborIdx))
                {
                    neighborIDXs.Add(neighborIdx);
                }

                neighbors[triangleIndex] = neighborIDXs;
                triangleIndex++;
            }

            return neighbors;
        }

        /// <summary>
        /// Builds, for each zero-based vertex, the set of vertices it shares a triangle with.
        /// </summary>
        public static HashSet<int>[] GatherNeighborsVertices(IList<IList<int>> triangles, int verticesCount)
        {
            HashSet<int>[] neighborsForVertices = new HashSet<int>[verticesCount];

            foreach (var triangle in triangles)
            {
                //  Triangles are indexed from 1, 
                //  hence they should be decreased to zero-based indexes
                int idxA = triangle[0] - 1;
                int idxB = triangle[1] - 1;
                int idxC = triangle[2] - 1;


                // Sets are created lazily, so a vertex that appears in no triangle keeps a null
                // entry.
                if (neighborsForVertices[idxA] == null)
                {
                    neighborsForVertices[idxA] = new HashSet<int>();
                }

                if (neighborsForVertices[idxB] == null)
                {
                    neighborsForVertices[idxB] = new HashSet<int>();
                }

                if (neighborsForVertices[idxC] == null)
                {
                    neighborsForVertices[idxC] = new HashSet<int>();
                }


                // Each edge is added in both directions, and the sets discard repeats that come
                // from triangles sharing an edge.
                neighborsForVertices[idxA].Add(idxB);
                neighborsForVertices[idxB].Add(idxA);

                neighborsForVertices[idxA].Add(idxC);
                neighborsForVertices[idxC].Add(idxA);

                neighborsForVertices[idxB].Add(idxC);
                neighborsForVertices[idxC].Add(idxB);
            }

            return neighborsForVertices;
        }

        /// <summary>
        /// Maps each zero-based vertex to the zero-based positions of the triangles that use it.
        /// </summary>
        public static List<int>[] CreateMapVertexIndexToTriangle(IList<IList<int>> triangles, int verticesCount)
        {
            List<int>[] map = new List<int>[verticesCount];
            for (int i = 0; i < verticesCount; i++)
            {
                // Every vertex gets a list, so a vertex used by no triangle has an empty list
                // rather than null.
                map[i] = new List<int>(2); //By default, assume that vertex belongs to 2 triangles
            }

            int triIndex = 0;
            foreach (var triangle in triangles)
            {
                for (int i = 0; i < 3; i++)
                {
                    // A vertex listed twice in one triangle receives that triangle's index twice.
                    map[triangle[i] - 1].Add(triIndex); //Triangle is indexed from 1
                }


                triIndex++;
            }


            return map;
        }


        /// <summary>
        /// Floods outward from startFromIndex in breadth-first rings, accepting a neighbor only if
        /// it is in availIndexes, not yet used, not below minAvailableValue, and no more than
        /// epsilon above the lowest level carried along the path that reached it.
        /// </summary>
        public static void FillNetByDescending(double[] usingValues,
            HashSet<int>[] neighborsVertices,
            HashSet<int> availIndexes,
            int startFromIndex,
            double epsilon,
            double minAvailableValue,
            out HashSet<int> usedIndexes,
            out bool stoppedByLevel,
            out double minFilledValue)
        {
            // The start vertex is accepted without being checked against availIndexes or
            // minAvailableValue.
            usedIndexes = new HashSet<int>();
            usedIndexes.Add(startFromIndex);
            stoppedByLevel = false;

            List<int> curStepped = new List<int>() {startFromIndex};
            minFilledValue = usingValues[startFromIndex];
            List<double> curSteppedValues = new List<double>() {minFilledValue};
            while (curStepped.Count > 0)
            {
                var newStepped = new List<int>(curStepped.Count * 2);
                var newSteppedValues = new List<double>(curStepped.Count * 2);

                for (int i = 0; i < curStepped.Count; i++)
                {
                    int curVertexIndex = curStepped[i];
                    double curVertexInitValue = curSteppedValues[i];
                    foreach (int neighborIndex in neighborsVertices[curVertexIndex])
                    {
                        //Filter used ones
                        if (usedIndexes.Contains(neighborIndex))
                            continue;

                        //Filter unavailable ones
                        if (availIndexes.Contains(neighborIndex) == false)
                            continue;


                        double neighborLevel = usingValues[neighborIndex];
                        //Do not add if neighbor value is less than lowerBound value or neighbor's max edge is higher than the level
                        if (neighborLevel < minAvailableValue)
                        {
                            stoppedByLevel = true;
                            continue;
                        }

                        // Example with epsilon 0.5 and start value 10: a neighbor at 10.3 is
                        // accepted and carries 10, its neighbor at 10.6 is rejected (0.6 > 0.5),
                        // while one at 9 is accepted and carries 9, so only values up to 9.5 pass
                        // after it.
                        double levelUpDif = neighborLevel - curVertexInitValue;
                        if (levelUpDif > epsilon)
                        {
                            stoppedByLevel = true;
                            continue;
                        }

                        // minFilledValue ends as the lowest value among all accepted vertices,
                        // including the start.
                        minFilledValue = System.Math.Min(minFilledValue, neighborLevel);

                        //Accept vertex as new filled
                        newStepped.Add(neighborIndex);
                        // Carrying the minimum lets a path climb by at most epsilon above the
                        // lowest level it has passed, not by epsilon per step.
                        newSteppedValues.Add(System.Math.Min(curVertexInitValue, neighborLevel));
                        usedIndexes.Add(neighborIndex);
                    }
                }

                // The accepted vertices become the next ring; setting Capacity to 0 releases the
                // old buffer before the swap.
                curStepped.Clear();
                curStepped.Capacity = 0;
                curStepped = newStepped;

                curSteppedValues.Clear();
                curSteppedValues.Capacity = 0;
                curSteppedValues = newSteppedValues;
            }
        }

        /// <summary>
        /// Divides mesh into islands if it's necessary
        /// </summary>
        /// <param name="neighborTriangles"></param>
        /// <returns>List of islands. Every island is presented by List of triangle indexes</returns>
        public static List<List<int>> DivideNeighborsIntoIslands(IEnumerable<int>[] neighborTriangles)
        {
            // Every index is claimed by exactly one island through the shared markedTriangles
            // array; islands come out ordered by their lowest index.
            List<List<int>> islands = new List<List<int>>();
            bool[] markedTriangles = Enumerable.Repeat(false, neighborTriangles.Length).ToArray();
            for (int idxTri = 0; idxTri < neighborTriangles.Length; idxTri++)
            {
                if (markedTriangles[idxTri])
                    continue;

                List<int> island = FillMarker(neighborTriangles, markedTriangles, idxTri);
                if (island.Count == 0)
                    continue;

                islands.Add(island);
            }

            return islands;
        }


        /// <summary>
        /// Returns the start index followed by breadth-first rings of indexes reachable through
        /// neighborTriangles, marking each one in markedTriangles.
        /// </summary>
        private static List<int> FillMarker(IEnumerable<int>[] neighborTriangles,
            bool[] markedTriangles,
            int startFrom)
        {
            List<int> newMarkedTriangles = new List<int>() {startFrom};
            List<int> curStepTriangles = new List<int>() {startFrom};
            markedTriangles[startFrom] = true;

            while (curStepTriangles.Count > 0)
            {
                var newStepTriangles = new List<int>();

                foreach (int idxTri in curStepTriangles)
                {
                    foreach (int nb in neighborTriangles[idxTri])
                    {
                        if (markedTriangles[nb])
                            continue;
                        // Marking on discovery rather than on expansion keeps an index from
                        // entering the next ring twice when two current indexes share it.
                        markedTriangles[nb] = true;
                        newStepTriangles.Add(nb);
                    }
                }

                curStepTriangles.Clear();
                curStepTriangles.Capacity = 0;
                curStepTriangles = newStepTriangles;

                newMarkedTriangles.AddRange(curStepTriangles);
            }


            return newMarkedTriangles;
        }

        /// <summary>
        /// Returns the total length and fills segmentsLength[i] with the distance from the previous
        /// point to point i; for (0,0,0), (3,0,0), (3,4,0) an open path gives 7 with lengths [0, 3,
        /// 4], and a closed one adds 5 at index 0 for 12.
        /// </summary>
        public static double GetPathLength(List<Vector3D> path, out double[] segmentsLength, bool closed)
        {
            double fullLen = 0;
            // A closed path starts from the last point so the closing segment is measured at index
            // 0; the path needs at least one point.
            Vector3D prevPoint = closed ? path[path.Count - 1] : path[0];
            segmentsLength = new double[path.Count];
            for (int i = !closed ? 1 : 0; i < path.Count; i++)
            {
                var curPoint = path[i];
                var len = Vector3D.Vec3Distance(prevPoint, curPoint);
                segmentsLength[i] = len;
                fullLen += len;
                prevPoint = curPoint;
            }

            return fullLen;
        }

        /// <summary>
        /// Gets list of dashed paths.
        /// Index 0 and 1 contains solid and dashed lines.
        /// Index 2 is unavailable and its content should be ignored.
        /// </summary>
        /// <param name="lines"></param>
        /// <param name="dashPeriodLength"></param>
        /// <param name="dashesInPeriod"></param>
        /// <returns></returns>
        public static List<Line3D>[] GetDashedVector3Path(List<Line3D> lines, double dashPeriodLength,
            int dashesInPeriod)
        {
            // Chains lines whose start matches the previous line's end into point paths, dashes
            // each chain, and sends the pieces in turn to slot 0, slot 1, then a dropped third
            // slot.
            var res = new List<Line3D>[2];

            res[0] = new List<Line3D>();
            res[1] = new List<Line3D>();
            if (lines.Count == 0)
            {
                return res;
            }

            var orderedPoints = new List<Vector3D>();


            Vector3D curPnt = lines.FirstOrDefault().PointA;
            orderedPoints.Add(curPnt);
            foreach (var curLine in lines)
            {
                // Points count as joined within a distance of 0.01, given here as the squared
                // tolerance.
                if (curLine.PointA.IsEqual(curPnt, sqrEpsilon: 0.01 * 0.01))
                {
                    //this is new line's part
                    curPnt = curLine.PointB;
                    orderedPoints.Add(curPnt);
                    continue;
                }
                else
                {
                    //make a break
                    var dashedPaths = GetDashedVector3Path(orderedPoints, dashPeriodLength, dashesInPeriod, false);

                    int cnt = 0;
                    foreach (var path in dashedPaths)
                    {
                        // The counter restarts at 0 for every chain, so each chain's first piece
                        // always goes to slot 0.
                        if (cnt <= 1)
                        {
                            res[cnt].AddRange(Line3D.FromPath(path));
                        }

                        cnt = (cnt + 1) % 3;
                    }

                    orderedPoints.Clear();
                    orderedPoints.Add(curLine.PointA);
                    curPnt = curLine.PointB;
                    orderedPoints.Add(curPnt);
                }
            }

            // Dashes the last chain, which the loop leaves pending.
            if (orderedPoints.Count > 0)
            {
                var dashedPaths = GetDashedVector3Path(orderedPoints, dashPeriodLength, dashesInPeriod, false);

                int cnt = 0;
                foreach (var path in dashedPaths)
                {
                    if (cnt <= 1)
                    {
                        res[cnt].AddRange(Line3D.FromPath(path));
                    }

                    cnt = (cnt + 1) % 3;
                }
            }

            return res;
        }

        /// <summary>
        /// Cuts the path into pieces of equal length, each piece keeping the path vertices that
        /// fall inside it and ending at a cut point where the next piece starts.
        /// </summary>
        public static List<List<Vector3D>> GetDashedVector3Path(List<Vector3D> path, double dashPeriodLength,
            int dashesInPeriod, bool closed = true)
        {
            double[] segmentsLength;
            double fullLen = GetPathLength(path, out segmentsLength, closed);
            // The period is rounded to fit a whole number of periods, plus one; the 0.1 guards the
            // cast against a rounded value slightly below an integer. A path 10 long with period 3
            // gives round(3.33) + 1 = 4 periods of 2.5, and with 2 dashes per period each piece is
            // 1.25.
            int periodsCount = (int) (System.Math.Round(fullLen / dashPeriodLength) + 0.1) + 1;
            dashPeriodLength = fullLen / periodsCount;
            double dashLen = dashPeriodLength / dashesInPeriod;

            var res = new List<List<Vector3D>>(periodsCount * 2);
            res.Add(new List<Vector3D>());

            double remainLen = 0;
            Vector3D prevPoint = closed ? path[path.Count - 1] : path[0];

            int segmentsLenIdx = 0;
            int dashCounter = 0;

            for (int i = !closed ? 1 : 0; i < path.Count; i++)
            {
                // Each segment's start point joins the current piece before any cuts on that
                // segment.
                res[res.Count - 1].Add(prevPoint);

                var curPoint = path[i];
                double curSegmentLen = segmentsLength[i];

                double dif = remainLen + curSegmentLen;
                while (dif > dashLen)
                {
                    // The next cut lies dashLen − remainLen past prevPoint, which as a fraction of
                    // the segment is 1 − (dif − dashLen) / curSegmentLen; remainLen never exceeds
                    // dashLen after this loop, so the loop only runs on segments of positive
                    // length.
                    double newPointPart = 1 - (dif - dashLen) / curSegmentLen;

                    var dashPnt = Vector3D.Vec3CreateBetween(prevPoint, curPoint, newPointPart);

                    res[res.Count - 1].Add(dashPnt);

                    dif -= dashLen;

                    dashCounter = (dashCounter + 1) % dashesInPeriod;

                    // The cut point ends the current piece and starts the next one, so neighboring
                    // pieces share it.
                    res.Add(new List<Vector3D>() {dashPnt});
                }

                remainLen = dif;
                prevPoint = curPoint;
            }

            // Drops an empty trailing piece, which occurs when the loop body never runs, for
            // example on an open path of one point.
            if (res[res.Count - 1].Count == 0)
            {
                res.RemoveAt(res.Count - 1);
            }

            return res;
        }

        /// <summary>
        /// Returns the index of every vertex that no neighbor exceeds.
        /// </summary>
        public static List<int> FindPeaks(double[] usingValues, HashSet<int>[] neighborsVertices)
        {
            var res = new List<int>();
            for (int i = 0, cnt = usingValues.Length; i < cnt; i++)
            {
                if (IsPeakVertex(i, usingValues, neighborsVertices[i]))
                {
                    res.Add(i);
                }
            }

            return res;
        }

        public static bool IsPeakVertex(int index, double[] usingValues, HashSet<int> neighbors)
        {
            double vertexValue = usingValues[index];

            foreach (int neigh in neighbors)
            {
                // Only a strictly higher neighbor disqualifies, so flat plateaus and vertices with
                // an empty neighbor set count as peaks.
                if (vertexValue < usingValues[neigh])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Splits the index graph into connected islands and keys each island by the bounding box
        /// of the vertex rows its indexes point at.
        /// </summary>
        public static Dictionary<BoundBox, List<int>> DivideToIslands(HashSet<int>[] neighborTriangles,
            IList<IList<double>> vertices)
        {
            Dictionary<BoundBox, List<int>> res = new Dictionary<BoundBox, List<int>>();


            // The HashSet array is passed as IEnumerable<int>[] through array covariance.
            List<List<int>> vertisesIslands = DivideNeighborsIntoIslands(neighborTriangles);

            foreach (var island in vertisesIslands)
            {
                BoundBox box = new BoundBox();
                foreach (int vertexIndx in island)
                {
                    var curVertex = vertices[vertexIndx];
                    // Only the first three entries of a vertex row are read, as X, Y and Z.
                    box.AddPoint(curVertex[0], curVertex[1], curVertex[2]);
                }

                res.Add(box, island);
            }

            return res;
        }

        /// <summary>
        /// Tries to find a circle which places on one plane and contains given points
        /// </summary>
        /// <param name="vertices">All mesh points, which defines area</param>
        /// <param name="indexes">Exact collection of points</param>
        /// <returns></returns>
        public static double? CalculateHoleRadius(IList<IList<double>> vertices, IList<int> indexes)
        {
            // Keeps only points whose Z is within 1e-4 of the first point's Z, then builds a
            // triangle from three of them and returns a radius from its side lengths, or null when
            // fewer than three points remain or any side is shorter than 1e-4.
            List<Vector3D> orderedVertices = new List<Vector3D>(indexes.Count);
            double? mainLevel = null;
            foreach (int i in indexes)
            {
                double curLevel = vertices[i][2];
                if (mainLevel != null)
                {
                    if (System.Math.Abs(mainLevel.Value - curLevel) > 1e-4)
                        continue;
                }
                else
                {
                    mainLevel = curLevel;
                }

                orderedVertices.Add(
                    Vector3D.Vec3Create(vertices[i][0],
                        vertices[i][1],
                        curLevel
                    )
                );
            }

            if (orderedVertices.Count < 3)
            {
                return null;
            }


            // The leftmost and rightmost points by X are taken out, and the remaining point with
            // the lowest Y becomes the third; on a unit circle with (±1,0) and (0,±1) this picks
            // (-1,0), (1,0) and (0,-1), giving sides 2, √2 and √2.
            orderedVertices.Sort((pa, pb) => pa.X.CompareTo(pb.X));
            Vector3D vertexLeft = orderedVertices[0];
            orderedVertices.RemoveAt(0);

            Vector3D vertexRight = orderedVertices[orderedVertices.Count - 1];
            orderedVertices.RemoveAt(orderedVertices.Count - 1);

            orderedVertices.Sort((pa, pb) => pa.Y.CompareTo(pb.Y));
            Vector3D vertexCenter = orderedVertices[0];


            double AB = Vector3D.Vec3Distance(vertexLeft, vertexRight);
            if (AB < 1e-4)
            {
                return null;
            }

            double BC = Vector3D.Vec3Distance(vertexRight, vertexCenter);
            if (BC < 1e-4)
            {
                return null;
            }

            double CA = Vector3D.Vec3Distance(vertexCenter, vertexLeft);
            if (CA < 1e-4)
            {
                return null;
            }

            // Math.DescribingCircleRadius receives the three side lengths of that triangle.
            double radius = Math.DescribingCircleRadius(AB, BC, CA);
            return radius;
        }
    }
}
