/*
 * Finds regions around local extrema of per-vertex mesh values and returns them as contours keyed
 * by a peak vertex index. Values can first be mirrored so that minima are searched as peaks. The
 * fast search grows a small island of vertices around each peak and takes its bounding box. It
 * then repeatedly merges islands whose boxes overlap or lie close, and turns each final group of
 * boxes into simplified contour paths. A second search builds regions from neighbor sets and
 * merges contours that intersect and have similar peaks. Neighbor sets and vertex-to-triangle
 * lists come from the caller and are indexed by vertex number.
 */
using ClipperLib;
using PDNAnalyzer.Contracts.Core.Helpers;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.DataModel.Primitives;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Helpers
{
    public static class ViolationsHelper
    {
        /// <summary>
        /// Гарантия того, что петля будет проходить внутри активной области полигонов
        /// </summary>
        private const double Epsilon = 0.5;

        /// <summary>
        /// Returns pairs of peak vertex index and its outlined region. With needInvert the values
        /// are mirrored so that minima become peaks, and realMinValue is taken from the
        /// values actually searched.
        /// </summary>
        public static List<KeyValuePair<int, MeshContours>> FindBestWorstPlaces(IMeshItemResultDataModel meshItem, bool needInvert, IList<double> usingValues, HashSet<int>[] neighborsVertices, List<int>[] vertexIndexToTriangle)
        {
            double[] triangleInput = usingValues.ToArray();
            // Example of mirroring: values {1.0, 0.8, 0.9} become {0.0, 0.2, 0.1}, so the 0.8
            // minimum becomes the highest value and realMinValue is 0. The input list is copied
            // first and is not modified.
            if (needInvert)
            {
                double maxVoltage = usingValues.Max();
                for (int i = 0; i < triangleInput.Length; i++) // переворачиваем значение (например, вместо максимума напряжения это будет минимум)
                {
                    triangleInput[i] = maxVoltage - triangleInput[i];
                }
            }
            // This floor comes from the searched values, inverted or not. In the fast
            // search, peaks at or below it are dropped.
            double realMinValue = triangleInput.Min();
            // After mirroring, the original maximum becomes 0, equal to realMinValue, so it is
            // never reported as a peak.
            List<KeyValuePair<int, MeshContours>> petals = FindWorstPlaceContoursFast(meshItem, triangleInput, realMinValue, neighborsVertices, vertexIndexToTriangle);
            return petals;
        }

        /// <summary>
        /// Поиск петель максимумов
        /// </summary>
        private static List<KeyValuePair<int, MeshContours>> FindWorstPlaceContours(IMeshItemResultDataModel resultChild, double[] usingValues, double realMinValue, HashSet<int>[] neighborsVertices, List<int>[] vertexIndexToTriangle)
        {
            // Unlike the fast search, the half-difference bound here is measured against the
            // global minimum and every neighbor within it joins. Single-vertex regions are kept,
            // and regions become contours built from their triangles rather than from bounding
            // boxes.
            List<KeyValuePair<int, MeshContours>> contours = new List<KeyValuePair<int, MeshContours>>();
            double minVoltageVertices = usingValues.Min();
            List<int> peaks = MeshHelper.FindPeaks(usingValues, neighborsVertices);
            peaks.Sort((left, right) => usingValues[right].CompareTo(usingValues[left]));
            List<HashSet<int>> wellIndices = new List<HashSet<int>>();

            foreach (int peakIndex in peaks)
            {
                HashSet<int> indices = new HashSet<int>() { peakIndex };
                double vertexVoltage = usingValues[peakIndex];
                // Example: a peak of 10 with a global minimum of 2 gives a bound of 4, so a
                // neighbor at 7 (drop 3) joins and one at 5 (drop 5) does not.
                double differenceBound = (vertexVoltage - minVoltageVertices) * 0.5;
                foreach (int neighborIndex in neighborsVertices[peakIndex]) // собираем близлежащие структуры для дальнейшего их оконтуривания
                {
                    double neighborVoltage = usingValues[neighborIndex];
                    if (vertexVoltage - neighborVoltage < differenceBound) // если разница между соседями слишком большая, тогда пропускаем
                    {
                        indices.Add(neighborIndex);
                    }
                }
                wellIndices.Add(indices);
            }
            for (int i = 0; i < wellIndices.Count; i++)
            {
                MeshContours petal = MeshContours.MakeForUsedIndexes(resultChild, vertexIndexToTriangle, neighborsVertices, wellIndices[i]);
                int peakIndex = wellIndices[i].FirstOrDefault();
                contours.Add(new KeyValuePair<int, MeshContours>(peakIndex, petal));
            }

            // Peaks were sorted in descending order and contours were built in that order, which
            // the early break in CombineIntersectedContours relies on.
            CombineIntersectedContours(contours, usingValues, realMinValue);

            List<KeyValuePair<int, MeshContours>> contoursSimplified = new List<KeyValuePair<int, MeshContours>>(contours.Count);
            foreach (KeyValuePair<int, MeshContours> contour in contours)
            {
                MeshContours simplified = contour.Value.GetSimplifiedContours(2, 1500, 200000);
                contoursSimplified.Add(new KeyValuePair<int, MeshContours>(contour.Key, simplified));
            }
            return contoursSimplified;
        }

        /// <summary>
        /// Поиск петель максимумов
        /// </summary>
        private static List<KeyValuePair<int, MeshContours>> FindWorstPlaceContoursFast(IMeshItemResultDataModel resultChild, double[] usingValues, double realMinValue, HashSet<int>[] neighborsVertices, List<int>[] vertexIndexToTriangle)
        {
            // создаём список идентификаторов вершин с пиковыми значениями
            List<int> peaks = MeshHelper.FindPeaks(usingValues, neighborsVertices).Where(i => usingValues[i] > realMinValue).ToList();
            // сортируем их по убыванию
            peaks.Sort((left, right) => usingValues[right].CompareTo(usingValues[left]));

            // создаём список островков
            List<VertexIslandInfo> islandsInfo = new List<VertexIslandInfo>();
            // Island ids start at 1 and are unique within this call; CombineIntersectedIslands
            // tells islands apart by these ids.
            int islandId = 0;
            foreach (int peakVertexId in peaks)
            {
                VertexIslandInfo islandInfo = new VertexIslandInfo(++islandId);
                islandInfo.VertexIndices.Add(peakVertexId);
                double vertexVoltage = usingValues[peakVertexId];
                // This bound uses the lowest immediate neighbor. Example: a peak of 10 with
                // neighbors 9, 7 and 4 gives a bound of (10 - 4) * 0.5 = 3; 9 joins, while 7 (drop
                // 3) and 4 do not.
                double minVoltageVertices = neighborsVertices[peakVertexId].Select(n => usingValues[n]).Min();
                double differenceBound = (vertexVoltage - minVoltageVertices) * 0.5;
                List<int> neighbours = neighborsVertices[peakVertexId].ToList();
                // Neighbors are visited from highest to lowest, so the forced second vertex is the
                // one closest in value to the peak.
                neighbours.Sort((left, right) => usingValues[right].CompareTo(usingValues[left]));
                foreach (int neighborIndex in neighbours) // собираем близлежащие структуры для дальнейшего их оконтуривания
                {
                    double neighborVoltage = usingValues[neighborIndex];
                    if (islandInfo.VertexIndices.Count < 2 || vertexVoltage - neighborVoltage < differenceBound) // если разница между соседями слишком большая, тогда пропускаем, но минимум 2 точки берем всегда
                    {
                        islandInfo.VertexIndices.Add(neighborIndex);
                    }
                }
                // отрезаем маленькие "острова" из одной точки
                if (islandInfo.VertexIndices.Count >= 2)
                {
                    // Only kept islands get a peak and bounds, and the bounding box of the peak
                    // and its chosen neighbors is all that later merging uses.
                    islandInfo.PeakValue = vertexVoltage;
                    islandInfo.PeakIndex = peakVertexId;
                    islandInfo.Bounds2D = GetBounds2DForVertices(islandInfo.VertexIndices, resultChild.Vertices);
                    islandsInfo.Add(islandInfo);
                }
            }

            // The first pass merges islands whose boxes meet, collapsing each group into one
            // island. The second pass merges islands lying within 100_000 IntPoint units of each
            // other. Each pass assigns fresh ids from 1.
            islandsInfo = SimplifyIslands(CombineIntersectedIslands(islandsInfo));
            islandsInfo = SimplifyIslands(CombineIntersectedIslands(islandsInfo, 100_000));

            // A third grouping without expansion is not collapsed: each group keeps its separate
            // rectangles, which become the paths of one contour set.
            IList<IList<VertexIslandInfo>> intersectedIslandGroups = CombineIntersectedIslands(islandsInfo);
            List<KeyValuePair<int, MeshContours>> contoursSimplified = new List<KeyValuePair<int, MeshContours>>();
            foreach (IList<VertexIslandInfo> group in intersectedIslandGroups)
            {
                // The group's key is the peak vertex of its highest island, and groups whose
                // simplified contours come back empty are dropped.
                VertexIslandInfo maximalIsland = group.OrderByDescending(i => i.PeakValue).FirstOrDefault();
                MeshContours contours = new MeshContours(group.Select(p => MeshContours.BoundRectToPath(p.Bounds2D)).ToList(), resultChild);
                MeshContours simplified = contours.GetSimplifiedContours(minArea: 100_000);
                if (simplified.ContourPaths.Count > 0)
                {
                    contoursSimplified.Add(new KeyValuePair<int, MeshContours>(maximalIsland.PeakIndex, simplified));
                }
            }

            return contoursSimplified;
        }

        /// <summary>
        /// Builds the bounding box in IntPoint coordinates through MeshContours.VertexToIntPoint.
        /// Callers here pass sets of at least two vertices, so the minimum and maximum are set from
        /// real points.
        /// </summary>
        private static IntPointBoundRect GetBounds2DForVertices(HashSet<int> vertexIndices, IList<IList<double>> vertices)
        {
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;

            foreach (int index in vertexIndices)
            {
                IntPoint point = MeshContours.VertexToIntPoint(vertices[index]);
                if (point.X < minX)
                {
                    minX = point.X;
                }
                if (point.Y < minY)
                {
                    minY = point.Y;
                }

                if (point.X > maxX)
                {
                    maxX = point.X;
                }
                if (point.Y > maxY)
                {
                    maxY = point.Y;
                }
            }

            return new IntPointBoundRect(minX, minY, maxX, maxY);
        }

        /// <summary>
        /// Groups islands whose bounding boxes meet an island's box grown by expansion on every
        /// side. A quadtree over the union of all boxes answers each search. Islands are visited in
        /// input order; each starts a new group or joins the group that already holds its id, and
        /// every island its search finds is added to that group. Groups are keyed by id, so an
        /// island found twice appears once.
        /// </summary>
        private static IList<IList<VertexIslandInfo>> CombineIntersectedIslands(IList<VertexIslandInfo> islands, double expansion = 0)
        {
            List<Dictionary<int, VertexIslandInfo>> groups = new List<Dictionary<int, VertexIslandInfo>>();
            IntPointBoundRect boardBox = new IntPointBoundRect();
            foreach (VertexIslandInfo island in islands)
            {
                boardBox.AddBoundRect(island.Bounds2D);
            }
            RectQuadTree<VertexIslandInfo> islandsTree = new RectQuadTree<VertexIslandInfo>();
            islandsTree.Rebuild(islands, boardBox);
            foreach (VertexIslandInfo island1 in islands)
            {
                Dictionary<int, VertexIslandInfo> group = FindGroup(groups, island1.Id);
                if (group == null)
                {
                    group = new Dictionary<int, VertexIslandInfo>();
                    group.Add(island1.Id, island1);
                    groups.Add(group);
                }
                // Example: a box from (0, 0) to (10, 10) with expansion 100_000 searches from
                // (-100_000, -100_000) to (100_010, 100_010); with the default 0 only the box
                // itself is searched.
                IntPointBoundRect searchBounds = new IntPointBoundRect(island1.Bounds2D.MinX - expansion, island1.Bounds2D.MinY - expansion, island1.Bounds2D.MaxX + expansion, island1.Bounds2D.MaxY + expansion);
                foreach (VertexIslandInfo island2 in islandsTree.GetElementsInRect(searchBounds, i => i.Id != island1.Id)
                    .ToList()) //создаем список т.к в груп внутри слоя могут происходить изменения
                {
                    group[island2.Id] = island2;
                }
            }

            List<IList<VertexIslandInfo>> result = new List<IList<VertexIslandInfo>>();
            foreach (Dictionary<int, VertexIslandInfo> group in groups)
            {
                result.Add(group.Values.ToList());
            }

            return result;
        }

        /// <summary>
        /// Объединение островов 
        /// </summary>
        private static List<VertexIslandInfo> SimplifyIslands(IList<IList<VertexIslandInfo>> islandGroups)
        {
            // Collapses each group into one island whose vertices are the union of its members',
            // whose bounds join their boxes and whose peak is the member with the highest
            // PeakValue; ids restart at 1. Groups from CombineIntersectedIslands always contain at
            // least the island that created them, so FirstOrDefault returns an island.
            int groupId = 0;
            List<VertexIslandInfo> simplifiedGroups = new List<VertexIslandInfo>(islandGroups.Count);
            foreach (IList<VertexIslandInfo> group in islandGroups)
            {
                VertexIslandInfo simplified = new VertexIslandInfo(++groupId);
                double peakValue = double.MinValue;
                int peakIndex = -1;
                IntPointBoundRect boundRect = group.FirstOrDefault().Bounds2D;
                foreach (VertexIslandInfo islandInfo in group)
                {
                    simplified.VertexIndices.AddRange(islandInfo.VertexIndices);
                    boundRect.AddBoundRect(islandInfo.Bounds2D);
                    // Because the comparison is strict, a tie keeps the first member with that
                    // value.
                    if (islandInfo.PeakValue > peakValue)
                    {
                        peakValue = islandInfo.PeakValue;
                        peakIndex = islandInfo.PeakIndex;
                    }
                }
                simplified.PeakValue = peakValue;
                simplified.PeakIndex = peakIndex;
                simplified.Bounds2D = boundRect;
                simplifiedGroups.Add(simplified);
            }
            return simplifiedGroups;
        }

        /// <summary>
        /// Scans the groups in order by island id and returns null when the id belongs to no group
        /// yet.
        /// </summary>
        private static Dictionary<int, VertexIslandInfo> FindGroup(List<Dictionary<int, VertexIslandInfo>> groups, int searchId)
        {
            foreach (Dictionary<int, VertexIslandInfo> group in groups)
            {
                if (group.ContainsKey(searchId))
                {
                    return group;
                }
            }
            return null;
        }

        /// <summary>
        /// Absorbs later contours whose boxes intersect into each contour, changing the list in
        /// place. Both peaks are shifted by minValue before the 1.5 ratio test. Example: with
        /// minValue 0, a current peak of 3 and a candidate peak of 1.8 give 3 &gt; 2.7, so the scan
        /// stops; a candidate at 2.5 (limit 3.75) is still checked.
        /// </summary>
        private static void CombineIntersectedContours(IList<KeyValuePair<int, MeshContours>> contours, IReadOnlyList<double> usingValues, double minValue)
        {
            for (int i = 0; i < contours.Count; i++)
            {
                KeyValuePair<int, MeshContours> current = contours[i];
                double currentPeak = usingValues[current.Key] + minValue;
                bool wasChanged = true; // для того, чтобы проверить, произошло ли объединение; если произошло, то нужно проверить ещё раз
                while (wasChanged)
                {
                    wasChanged = false;
                    for (int j = i + 1; j < contours.Count; j++)
                    {
                        KeyValuePair<int, MeshContours> candidate = contours[j];
                        if (currentPeak > (usingValues[candidate.Key] + minValue) * 1.5) // даем петельку до минимального в 1.5 раза
                        {
                            // если считываемый currentPeak не больше, записанного в candidate, значит выходим и дальше не проверяем
                            // это нужно для того, чтобы не нагружать основной поиск выполнением дополнительных условий
                            break;
                        }

                        if (current.Value.Bounds2D.HaveIntersection(candidate.Value.Bounds2D, 200_000))
                        {
                            wasChanged = true;
                            // The absorbed contour is removed and j is stepped back so that the
                            // next item is not skipped. The bounds of current grow, so the list is
                            // scanned again.
                            current.Value.AddContour(candidate.Value);
                            contours.RemoveAt(j);
                            j--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds an island of mesh vertices around one peak. Bounds2D is exposed through GetBounds
        /// so that RectQuadTree can index it, and Id is what groups are keyed by. PeakValue and
        /// PeakIndex keep their defaults until the island is kept or built by SimplifyIslands.
        /// </summary>
        private class VertexIslandInfo : IObjectWithId, IGetBounds
        {
            public HashSet<int> VertexIndices { get; } = new HashSet<int>();
            public VertexIslandInfo(int id)
            {
                Id = id;
            }

            public int Id { get; }

            public double PeakValue { get; set; }

            public int PeakIndex { get; set; }

            public IntPointBoundRect Bounds2D { get; set; }

            public IntPointBoundRect GetBounds()
            {
                return Bounds2D;
            }

            /// <summary>
            /// Debug text with the peak in invariant culture to three decimals, for example "3
            /// peak: 1.250 vertices: 4, 7".
            /// </summary>
            public override string ToString()
            {
                return $"{Id} peak: {PeakValue.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture)} vertices: {string.Join(", ", VertexIndices)}";
            }
        }
    }
}
