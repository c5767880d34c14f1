using System;
using System.Collections.Generic;
using System.Linq;

using CSharpPlugin.PCBLoad.Board;
using CSharpPlugin.PCBLoad.Board.Items;
using F3Dutils;
using SharpDX;
using ClipperLib;
using LibTessDotNet.Double;

namespace CSharpPlugin.PCBLoad.Board.Utils.Regions
{
    /// <summary>
    /// Обеспечивает ряд функций, основанных на анализе регионов платы, этот класс не завязан на объекты Melnotro
    /// и им проще пользоваться, чем нативными аналогами, предоставляемыми Melnotro.
    /// </summary>
    public class RegionsHelper
    {
        /// <summary>
        /// регионы платы
        /// </summary>
        Dictionary<int, Region> regions = new Dictionary<int, Region>();

        /// <summary>
        /// сетка индексов попаданий координат внутрь регионов
        /// (ее наличие позволяет кратно ускорить вычисления принадлежности регионам)
        /// </summary>
        RegionsNet regionsNet;

        /// <summary>
        /// True when the helper was built from exactly one region; then every lookup returns that
        /// region's UID without geometry tests.
        /// </summary>
        public bool SingleRegion { get; private set; }

        /// <summary>
        /// Returned when a point or part lies in no region; the same value as the literal -1 used
        /// in GetRegion.
        /// </summary>
        public const int NOREGION = -1;
        /// <summary>
        /// Returned when the points of a part do not all lie strictly in one region, so the part
        /// must be clipped per region.
        /// </summary>
        public const int SEVERALREGIONS = -2;
        private int singleRegionInternalUID = -1;
        
        /// <summary>
        /// Вычисляет регионы
        /// </summary>
        /// <param name="boardRegions"></param>
        public RegionsHelper(List<BoardRegion> boardRegions)
        {
            //сразу проверим, а может быть регион только один, тогда упростим работу
            if (boardRegions.Count == 1)
            {
                // With one region the lookups skip geometry tests by checking SingleRegion first;
                // the dictionary is still built for region access and contour clipping when the
                // region has contours (a STEP part's region has none, and it stays empty).
                SingleRegion = true;
                singleRegionInternalUID = boardRegions.First().InternalUID;
                if (boardRegions.First().Contours != null)
                    this.CalculateRegions(boardRegions);
                return;
            }
            SingleRegion = false;

            // Builds the region dictionary and then the cell grid; the grid constructor needs the
            // full dictionary.
            this.CalculateRegions(boardRegions);
        }

        private void CalculateRegions(List<BoardRegion> boardRegions)
        {
            regions = new Dictionary<int, Region>();

            //для каждого ПШ-региона создадим внутренне представление региона,
            //содержащее списки вершин контуров региона
            foreach (BoardRegion bgi in boardRegions)
            {
                List<List<ContourPoint>> contours = new List<List<ContourPoint>>();
                foreach(BoardRegion.BoardRegionContour cnt in bgi.Contours)
                {
                    //формируем массив точек контура
                    List<ContourPoint>listContour=new List<ContourPoint>();
                    foreach (BoardPoint p in cnt.Points)
                    {
                        ContourPoint cp = new ContourPoint(p.X,p.Y);
                        listContour.Add(cp);
                    }
                    contours.Add(listContour);

                }
                //создание объекта для массива контуров
                Region Reg1=new Region(contours,bgi.InternalUID );
                // Dictionary.Add throws if two board regions share an InternalUID.
                regions.Add(Reg1.InternalUID, Reg1);
            }

            //построим сетку попаданий координат
            this.regionsNet = new RegionsNet(this.regions);
        }

        /// <summary>
        /// выдает регион по его внутреннему uid
        /// (если такого региона нет, то выдаст null)
        /// </summary>
        /// <param name="internalRegionUID"></param>
        public Region GetRegion(int internalRegionUID)
        {
            Region ret = null;
            // An unknown UID gives null rather than an exception.
            if (!this.regions.TryGetValue(internalRegionUID, out ret))
                return null;

            return ret;
        }

        /// <summary>
        /// Определяет в каком регионе лежит указанный объект
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="findNearest"></param>
        /// <returns></returns>
        public int GetRegion(TVecI2 pos, bool findNearest = true)
        {
            return this.GetRegion(pos.x, pos.y, findNearest);
        }


        /// <summary>
        /// Определяет в каком регионе лежит указанный объект
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int GetRegion(int x, int y, bool findNearest=true)
        {
            // With one region no geometry test is needed.
            if (this.SingleRegion)
                return singleRegionInternalUID;

            //сначала определим в какую ячейку кэш попадает наша точка
            RegionsNet.RegionsNetCell cell= this.regionsNet.GetCell(x, y);
            
            //внутри найденной ячейки проверим попадает она строго внутрь каждого региона на данном слое,
            //или может быть не попадает ни в один регион
            Region pr = cell.GetRegion(x, y);
            // The cell only narrows candidates; ContainsPoint still decides exact membership.
            if (pr!=null) return pr.InternalUID;

            // Exact-hit callers rely on -1 equalling NOREGION.
            if (!findNearest) return -1; //если ищем точное попадание над заглушаем поиск ближайшего
            
            //если мы не попали в регион, то нужно найти ближайший регион и вернуть его как наиболее подходящий
            double currentMinDistance = double.MaxValue;
            Region currentREg = null;
            // Linear scan over all regions by outer distance; on a tie the first region in
            // dictionary order wins.
            foreach(Region r in this.regions.Values)
            {
                double d = r.GetOuterDistance(x, y);
                if (currentMinDistance > d)
                {
                    currentMinDistance = d;
                    currentREg = r;
                }
            }

            // Reached only when there are no regions or every distance is not below
            // double.MaxValue.
            if (currentREg == null) return -1;

            return currentREg.InternalUID;
        }

        /// <summary>
        /// Выдает регион внутри которого лежат все точки, если точки не попали в один регион, то выдаст -2.
        /// Условие опредленного попадания -
        ///     регион лежит строго внутри (не пересекает обводящую линию)
        ///     если задан радиус, то окружность с этим радиусом не должна пересекать обрамление региона
        /// </summary>
        /// <param name="radius"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        public int GetPointsRegion(float radius, params BoardPoint[] points)
        {
            //проверим попадание первой точки
            if (points.Length < 1) return RegionsHelper.NOREGION;
            // Coordinates are already integers here, so no rounding differs from the grid lookup.
            int x = points[0].X;
            int y = points[0].Y;
            int InternalUIDRegion = this.GetRegion(x, y, false);
            // A first point outside every region is reported as SEVERALREGIONS, not NOREGION, so
            // the caller treats the part as straddling and clips it.
            if (InternalUIDRegion==RegionsHelper.NOREGION) return RegionsHelper.SEVERALREGIONS;
            // Safe index: an exact hit always returns a UID present in regions.
            Region reg0 = this.regions[InternalUIDRegion];

            // The circle of the given radius around each point must stay inside the region
            // outline; a radius of 0 reduces this to the point test.
            if (reg0.IsCircleIntersects(x, y, radius)) return RegionsHelper.SEVERALREGIONS; //расстояние от центра до первой точки не должно пересекть обводку платы

            //проверим попадание остальных точек в этот же регион
            for (int i = 1; i < points.Length; i++)
            {
                x = points[i].X;
                y = points[i].Y;
                // Any point in another region, or in none (-1), marks the whole part as
                // straddling.
                if (InternalUIDRegion != this.GetRegion(x, y, false)) return SEVERALREGIONS; //если попали не в один регион
                if (reg0.IsCircleIntersects(x, y, radius)) return SEVERALREGIONS; //расстояние от центра до первой точки не должно пересекть обводку платы
            }

            return InternalUIDRegion; //если все точки лежат в этом же регионе, то выдадим его
        }

        /// <summary>
        /// Float overload for polygon vertices; no radius test, so only the vertices themselves are
        /// checked.
        /// </summary>
        public int GetPointsRegion(List<BoardGeometryPointF> points)
        {
            //проверим попадание первой точки
            if (points.Count < 1) return RegionsHelper.NOREGION;
            // An empty vertex list returns NOREGION, which FindPositiveItemRegions then drops.
            BoardGeometryPointF p0 = points.First();
            // The cast truncates toward zero, so -0.7 becomes 0.
            int x = (int)p0.X;
            int y = (int)p0.Y;
            int InternalUIDRegion = this.GetRegion(x, y, false);
            if (InternalUIDRegion == RegionsHelper.NOREGION) return RegionsHelper.SEVERALREGIONS;

            //проверим попадание остальных точек в этот же регион
            foreach(BoardGeometryPointF p in points)
            {
                x = (int)p.X;
                y = (int)p.Y;
                if (InternalUIDRegion != this.GetRegion(x, y, false)) return SEVERALREGIONS; //если попали не в один регион
            }

            return InternalUIDRegion; //если все точки лежат в этом же реегионе, то выдадим его
        }

        public int GetBoardGeometryItemRegions(BoardGeometryItemPartUni uni)
        {
            // The four corners of the shape shrunk by the corner radius; the radius is added back
            // by the circle test in GetPointsRegion.
            Vector2 pos = new Vector2(uni.ArgPosX, uni.ArgPosY);
            // Example: SizeX 100, radius 10 gives an inner width 80 and a half-width vector of 40
            // along (DirX, DirY).
            float uniWidth = uni.ArgSizeX - 2f * uni.ArgRadius;
            Vector2 width = new Vector2(uni.ArgDirX * uniWidth * 0.5f, uni.ArgDirY * uniWidth * 0.5f);
            float uniHeight = uni.ArgSizeY - 2f * uni.ArgRadius;
            // Height runs along the perpendicular (DirY, -DirX), so the direction is expected to
            // be unit length for sizes to hold.
            Vector2 height = new Vector2(uni.ArgDirY * uniHeight * 0.5f, -uni.ArgDirX * uniHeight * 0.5f);
            Vector2 p0 = pos + width + height;
            Vector2 p1 = pos + width - height;
            Vector2 p2 = pos - width - height;
            Vector2 p3 = pos - width + height;

            BoardPoint bp0 = new BoardPoint((int)p0.X, (int)p0.Y, 0);
            BoardPoint bp1 = new BoardPoint((int)p1.X, (int)p1.Y, 0);
            BoardPoint bp2 = new BoardPoint((int)p2.X, (int)p2.Y, 0);
            BoardPoint bp3 = new BoardPoint((int)p3.X, (int)p3.Y, 0);

            return this.GetPointsRegion(uni.ArgRadius, bp0, bp1, bp2, bp3);
        }

        public int GetBoardGeometryItemRegions(BoardGeometryItemPartArc arc)
        {
            // Only the arc centre is tested, with nearest-region fallback, so an arc never yields
            // SEVERALREGIONS and is never clipped.
            return this.GetRegion((int)arc.ArgCenterX, (int)arc.ArgCenterY);
        }

        public int GetBoardGeometryItemRegions(BoardGeometryItemPartPoly poly)
        {
            return this.GetPointsRegion(poly.Vertices);
        }

        public int GetBoardGeometryItemRegions(BoardGeometryItemPartTrack track)
        {
            // Half the track width is the clearance each end point must keep from the region
            // outline.
            return this.GetPointsRegion((float)track.Width / 2f, track.PointFrom, track.PointTo);
        }

        /// <summary>
        /// Выдает в какойрегион попала центральная точка этой заливки)
        /// </summary>
        /// <param name="uni"></param>
        /// <returns></returns>
        public int GetBoardGeometryItemCenterRegions(BoardGeometryItemPartUni uni)
        {
            // The centre lookups use nearest-region fallback, so they return NOREGION only when
            // there are no regions.
            return this.GetRegion((int)uni.ArgPosX, (int)uni.ArgPosY);
        }

        /// <summary>
        /// Выдает в какойрегион попала центральная точка этой дуги)
        /// </summary>
        /// <param name="arc"></param>
        /// <returns></returns>
        public int GetBoardGeometryItemCenterRegions(BoardGeometryItemPartArc arc)
        {
            return this.GetRegion((int)arc.ArgCenterX, (int)arc.ArgCenterY);
        }

        /// <summary>
        /// Выдает в какойрегион попала центральная точка этой заливки)
        /// </summary>
        /// <param name="poly"></param>
        /// <returns></returns>
        public int GetBoardGeometryItemCenterRegions(BoardGeometryItemPartPoly poly)
        {
            // Guards the division by the vertex count below.
            if (poly.Vertices.Count == 0) return -1;
            float x = 0, y = 0;
            foreach(BoardGeometryPointF p in poly.Vertices)
            {
                x += p.X;
                y += p.Y;
            }
            // Vertex average, not the area centroid; for vertices (0,0),(10,0),(10,10) this gives
            // (6.66,3.33) → (6,3).
            float cVert = 1f / poly.Vertices.Count;
            return this.GetRegion((int)(x * cVert), (int)(y * cVert));
        }

        /// <summary>
        /// Выдает в какйой регион попала центральная точка этого трека
        /// </summary>
        /// <param name="track"></param>
        /// <returns></returns>
        public int GetBoardGeometryItemCenterRegions(BoardGeometryItemPartTrack track)
        {
            // Integer division truncates toward zero: ends at x 1 and 2 give 1.
            return this.GetRegion((track.PointFrom.X + track.PointTo.X) / 2, (track.PointFrom.Y + track.PointTo.Y) / 2);
        }

        /// <summary>
        /// Разделяет геометрический объект на несколько объектов по регионам,
        /// в которые попали центральные точки его частей.
        /// Части объекта, не попавшие ни в один регион, пропускаются.
        /// </summary>
        /// <param name="geomItem"></param>
        /// <returns></returns>
        public Dictionary<int, BoardGeometryItem> FindNegativeItemRegions(BoardGeometryItem geomItem)
        {
            Dictionary<int, BoardGeometryItem> frames = new Dictionary<int, BoardGeometryItem>();
            // The input object itself is returned, not a copy, so changes to the result also
            // change the input.
            if (this.SingleRegion)
            {
                frames.Add(singleRegionInternalUID, geomItem);
                return frames;
            }

            // Every region gets an entry, even if it receives no parts.
            foreach(int RegionUID in this.regions.Keys)
            {
                BoardGeometryItem bgi = new BoardGeometryItem()
                {
                    Unis = new List<BoardGeometryItemPartUni>(),
                    Arcs = new List<BoardGeometryItemPartArc>(),
                    Polis = new List<BoardGeometryItemPartPoly>(),
                    Tracks = new List<BoardGeometryItemPartTrack>()
                };
                frames.Add(RegionUID, bgi);
            }
            if (geomItem.Unis != null)
                foreach (BoardGeometryItemPartUni uni in geomItem.Unis)
                {
                    int ii=this.GetBoardGeometryItemCenterRegions(uni);
                    if (ii == RegionsHelper.NOREGION) continue;
                    // Indexing cannot fail: a non-negative result is always a key of regions.
                    frames[ii].Unis.Add(uni);
                }
            if (geomItem.Arcs != null)
                foreach (BoardGeometryItemPartArc arc in geomItem.Arcs)
                {
                    int ii=this.GetBoardGeometryItemCenterRegions(arc);
                    if (ii == RegionsHelper.NOREGION) continue;
                    frames[ii].Arcs.Add(arc);
                }
            if (geomItem.Polis != null)
                foreach (BoardGeometryItemPartPoly poly in geomItem.Polis)
                {
                    int ii=this.GetBoardGeometryItemCenterRegions(poly);
                    if (ii == RegionsHelper.NOREGION) continue;
                    frames[ii].Polis.Add(poly);
                }
            if (geomItem.Tracks != null)
                foreach (BoardGeometryItemPartTrack track in geomItem.Tracks)
                {
                    int ii=this.GetBoardGeometryItemCenterRegions(track);
                    if (ii == RegionsHelper.NOREGION) continue;
                    frames[ii].Tracks.Add(track);
                }

            return frames;
        }

        /// <summary>
        /// Вычисляет негативные регионы для треков, используется исключительно для треков в копирах, если надо будет
        /// вычислять регионы для других объектов копира, то надо будет перегружать этот метод.
        /// </summary>
        /// <param name="track"></param>
        /// <returns></returns>
        public int FindNegativeTrackRegions(BoardGeometryItemPartTrack track)
        {
            return this.GetBoardGeometryItemCenterRegions(track);
        }

        public int FindPositiveTrackRegion(BoardGeometryItemPartTrack track)
        {
            // With one region no geometry test is needed.
            if (this.SingleRegion) return this.singleRegionInternalUID;
            return this.GetBoardGeometryItemRegions(track);
        }

        /// <summary>
        /// Clips the track outline against every region and keeps only non-empty pieces; the result
        /// has no entry for a region the track does not reach.
        /// </summary>
        public Dictionary<int, BoardGeometryItemPartPoly> FindPositiveTrackRegionsContour(BoardGeometryItemPartTrack track)
        {
            //получим контур трека
            List<List<IntPoint>> trackClippedContours = new List<List<IntPoint>>();
            // The track becomes a rounded-rectangle shape, and its outline is converted to integer
            // Clipper points.
            var listBForFinding = MathUtilities.FindUniContour(MathUtilities.TrackToUni(track));
            trackClippedContours.Add(BoardGeometryPointF.ToIntVertices(listBForFinding));

            Dictionary<int, BoardGeometryItemPartPoly> ret = new Dictionary<int, BoardGeometryItemPartPoly>();
            foreach (Region r in this.regions.Values)
            {
                List<List<IntPoint>> clippedContours = r.ClippingContours;

                // An empty Indices list means the clip produced nothing in this region.
                BoardGeometryItemPartPoly geom = MathUtilities.CorrectBoardGeometryItemByRegion(trackClippedContours, clippedContours);
                if (geom.Indices == null || (geom.Indices.Count == 0)) continue;
                ret.Add(r.InternalUID, geom);
            }

            return ret;
        }

        /// <summary>
        /// Parts wholly inside one region are kept as they are; parts that straddle regions are
        /// merged into one contour and clipped per region as polygons.
        /// </summary>
        public Dictionary<int, BoardGeometryItem> FindPositiveItemRegions(BoardGeometryItem geomItem)
        {
            Dictionary<int, BoardGeometryItem> frames = new Dictionary<int, BoardGeometryItem>();
            // As in FindNegativeItemRegions, the input object is returned unchanged.
            if (this.SingleRegion)
            {
                frames.Add(singleRegionInternalUID, geomItem);
                return frames;
            }

            foreach (int RegionUID in this.regions.Keys)
            {
                BoardGeometryItem bgi = new BoardGeometryItem()
                {
                    Unis = new List<BoardGeometryItemPartUni>(),
                    Arcs = new List<BoardGeometryItemPartArc>(),
                    Polis = new List<BoardGeometryItemPartPoly>(),
                    Tracks = new List<BoardGeometryItemPartTrack>()
                };
                frames.Add(RegionUID, bgi);
            }

            //объект для частей, попавших сразу в несколько регионов
            BoardGeometryItem negativeRegionItem = new BoardGeometryItem()
            {
                Unis = new List<BoardGeometryItemPartUni>(),
                Arcs = new List<BoardGeometryItemPartArc>(),
                Polis = new List<BoardGeometryItemPartPoly>(),
                Tracks = new List<BoardGeometryItemPartTrack>()
            };

            if (geomItem.Unis != null)
                foreach (BoardGeometryItemPartUni uni in geomItem.Unis)
                {
                    int regUID = this.GetBoardGeometryItemRegions(uni);
                    if (regUID == RegionsHelper.SEVERALREGIONS)
                    {
                        negativeRegionItem.Unis.Add(uni);
                        continue;
                    }
                    // In practice reached only for an empty polygon, since a point outside all
                    // regions gives SEVERALREGIONS.
                    if (regUID == RegionsHelper.NOREGION) continue; //пропускам если в разрыве
                    frames[regUID].Unis.Add(uni);
                }
            if (geomItem.Arcs != null)
                foreach (BoardGeometryItemPartArc arc in geomItem.Arcs)
                {
                    // Arcs never reach SEVERALREGIONS because only their centre is tested.
                    int regUID = this.GetBoardGeometryItemRegions(arc);
                    if (regUID == RegionsHelper.SEVERALREGIONS)
                    {
                        negativeRegionItem.Arcs.Add(arc);
                        continue;
                    }
                    if (regUID == RegionsHelper.NOREGION) continue; //пропускам если в разрыве
                    frames[regUID].Arcs.Add(arc);
                }
            if (geomItem.Polis != null)
                foreach (BoardGeometryItemPartPoly poly in geomItem.Polis)
                {
                    int regUID = this.GetBoardGeometryItemRegions(poly);
                    if (regUID == RegionsHelper.SEVERALREGIONS)
                    {
                        negativeRegionItem.Polis.Add(poly);
                        continue;
                    }
                    if (regUID == RegionsHelper.NOREGION) continue; //пропускам если в разрыве
                    frames[regUID].Polis.Add(poly);
                }
            if (geomItem.Tracks != null)
                foreach (BoardGeometryItemPartTrack track in geomItem.Tracks)
                {
                    int regUID = this.GetBoardGeometryItemRegions(track);
                    if (regUID == RegionsHelper.SEVERALREGIONS)
                    {
                        negativeRegionItem.Tracks.Add(track);
                        continue;
                    }
                    if (regUID == RegionsHelper.NOREGION) continue; //пропускам если в разрыве
                    frames[regUID].Tracks.Add(track);
                }

            //теперь пересоберем получившийся на этот момент объект
            if (negativeRegionItem.IsEmpty()) return frames;
            // Builds the integer outline of all straddling parts together, so overlapping parts
            // merge before clipping.
            List<List<IntPoint>> polisFrames = MathUtilities.FindItemIntContour(negativeRegionItem);

            //обрежем контуры по каждому региону
            foreach (Region r in this.regions.Values)
            {
                List<List<IntPoint>> clippedContours = r.ClippingContours;

                BoardGeometryItemPartPoly geom = MathUtilities.CorrectBoardGeometryItemByRegion(polisFrames, clippedContours);
                if (geom.Indices == null || (geom.Indices.Count == 0)) continue;
                // Clipped pieces are always added as polygons, whatever their original part type.
                frames[r.InternalUID].Polis.Add(geom);
            }

            return frames;
        }
    }
}
