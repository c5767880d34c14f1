/*
 * Turns heat-map geometry into triangle meshes. Polylines are widened into closed outlines with a
 * Clipper offset. Each outline is triangulated by LibTess into a flat list where every three
 * vertices form one triangle. Those triangles either go into a PCB mesh object with per-vertex
 * colours or are appended to a MeshDto. The colour legend and the probe marker are built as
 * MeshDto objects and returned as JSON text, and in each DTO the Colors entries run parallel to
 * Vertices while Patches hold vertex indices.
 */
using ClipperLib;
using LibTessDotNet.Double;
using SIAnalyzer.Contracts.DataModel.HeatMap;
using SIAnalyzer.Contracts.DataModel.Primitives;
using SIAnalyzer.Contracts.Helpers;
using SIAnalyzer.DataModel.HeatMap;
using SIAnalyzer.DataModel.HeatMap.Dto;
using SIAnalyzer.Helpers;
using SIAnalyzer.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace SIAnalyzer.Repositories
{
    internal class HeatmapMeshFactory
    {
        /// <summary>
        /// Font used for the legend value labels, the units text and the probe name.
        /// </summary>
        private const string ColorLegendFontName = "Arial";
        /// <summary>
        /// Legend resolution: each rectangle is filled by two triangles between neighbouring vertex
        /// pairs.
        /// </summary>
        private const int ColorLegendRectsCount = 50;

        /// <summary>
        /// Widens the polyline by offsetFactor on each side, triangulates every resulting outline,
        /// and gives every vertex the same colour value.
        /// </summary>
        public RT_PCB.IPCB_MeshObject CreateOneColorMeshObject(string meshName, List<IntPoint> points, double offsetFactor, string layerName, uint color)
        {
            var offsetPolygons = OffsetLineToPolygon(points, offsetFactor);
            var trianglePolygons = new List<IList<Vec3>>();
            foreach (var offsetPolygon in offsetPolygons)
            {
                trianglePolygons.Add(TriangulatePolygon(offsetPolygon));
            }

            return CreateMeshObject(meshName, layerName, v => color, trianglePolygons);
        }

        /// <summary>
        /// Same pipeline as the one-colour variant, but getColor is called for each emitted
        /// triangle corner (Z is 0); corners are duplicated per triangle, so a shared position is
        /// evaluated once per triangle using it.
        /// </summary>
        public RT_PCB.IPCB_MeshObject CreateMultiColorMeshObject(string meshName, List<IntPoint> points, double offsetFactor, string layerName, Func<Vec3, uint> getColor)
        {
            var offsetPolygons = OffsetLineToPolygon(points, offsetFactor);
            var trianglePolygons = new List<IList<Vec3>>();
            foreach (var offsetPolygon in offsetPolygons)
            {
                trianglePolygons.Add(TriangulatePolygon(offsetPolygon));
            }

            return CreateMeshObject(meshName, layerName, getColor, trianglePolygons);
        }

        public string CreateColorLegendMesh( HeatMapType heatMapType, double minValue, double maxValue, bool isTwoSidedGradient, int boardXOrigin, int boardYOrigin, PCB.CoordRect boardBoundingRectangle)
        {
            var legendMesh = new MeshDto { Name = "ColorLegend" };

            // 50 rectangles give 100 strip triangles and 51 vertex pairs, so 102 vertices; patch i
            // uses vertices i to i+2, so the last patch (99) ends at vertex 101.
            int numberOfRects = ColorLegendRectsCount;
            int patchNumber = numberOfRects * 2;
            int vertexNumber = (numberOfRects + 1) * 2;

            var borderBounds = CreateBorderBounds(boardBoundingRectangle);
            // The strip spans the board width; e.g. a board 50 000 units wide gives step 1000, and
            // the strip runs from sy to sy + 2·step, i.e. from 3 steps to 1 step below the bounds'
            // lower edge.
            double step = (borderBounds.DimensionX.Max - borderBounds.DimensionX.Min) / numberOfRects;
            double sx = borderBounds.DimensionX.Min;
            double sy = borderBounds.DimensionY.Min - 3 * step;

            // Vertices, patches and colours are filled as parallel tables: patch entries index
            // Vertices, and Colors[j] belongs to Vertices[j].
            GenerateLegendVertices(vertexNumber, sx, step, sy, legendMesh, boardXOrigin, boardYOrigin);
            GenerateLegendPatches(patchNumber, legendMesh);
            GenerateColorGradient(numberOfRects, vertexNumber, legendMesh, isTwoSidedGradient);

            // Value labels and units text share this colour value.
            var color = GraphicHelper.ToUIntColor(0, 1, 0);
            GenerateLegendStepText(borderBounds, maxValue, minValue, sx, sy, step, color, legendMesh, boardXOrigin, boardYOrigin);
            GenerateUnitsName(heatMapType, color, borderBounds, step, sy, legendMesh, boardXOrigin, boardYOrigin);

            var jsonString = ConvertMeshDtoToJsonString(legendMesh);

            return jsonString;
        }

        /// <summary>
        /// Draws a ring of radius 100 000 coordinate units around (x, y) as 20 alternately coloured
        /// dashes, each a 5-segment arc widened to a band 20 000 units wide. When a name is given,
        /// it also adds a filled quarter-disc backdrop and the name as text.
        /// </summary>
        public string CreateProbePointMesh(int x, int y, string name)
        {
            const int _segments = 100;
            const int _chunks = 20;

            var dots = new List<Vector>(_segments);

            // 100 circle points spaced 3.6 degrees apart, starting at angle 0 on the +X side.
            double angleStep = 2 * Math.PI / _segments;
            for (int i = 0; i < _segments; i++)
            {
                double angle = angleStep * i;
                double dx = Math.Cos(angle) * 1_00_000;
                double dy = Math.Sin(angle) * 1_00_000;
                dots.Add(new Vector(x + dx, y + dy));
            }

            var chunkPositions = new List<double>(_chunks);
            int step = 5;
            // Dash boundaries sit halfway between circle points: 0.5, 5.5, ..., 95.5, giving 20
            // positions because 100.5 fails the loop test.
            double chunkPos = 0.5; // начало
            while (chunkPos < dots.Count)
            {
                chunkPositions.Add(chunkPos);
                chunkPos += step;
            }

            var chunkPoints = new List<Vector>(_chunks);
            foreach (var pos in chunkPositions)
            {
                // For 95.5, floor is 95 and ceil is 96, so indexing stays inside the 100 points;
                // frac is 0.5 for every position, giving the segment midpoint.
                int floor = (int)Math.Floor(pos);
                var v1 = dots[floor];
                int ceil = (int)Math.Ceiling(pos);
                var v2 = dots[ceil];

                double frac = pos - Math.Floor(pos);
                var p = v1 + (v2 - v1) * frac;
                chunkPoints.Add(p);
            }

            var chunks = new List<List<Vector>>(_chunks);
            for(int j = 0; j < chunkPositions.Count; j++)
            {
                int indexPrev = j;
                // indexNext wraps so the last dash ends on the first boundary. Example: j = 19
                // starts at midpoint 95.5, takes points 96 to 99 and then 0 through the modulo,
                // and ends at midpoint 0.5.
                int indexNext = (j + 1) % chunkPositions.Count;
                var chunk = new List<Vector>();
                chunk.Add(chunkPoints[indexPrev]);
                var chunkNext = (int)Math.Ceiling(chunkPositions[indexPrev]);
                for (int k = 0; k < step; k++)
                {
                    chunk.Add(dots[(chunkNext + k) % dots.Count]);
                }
                chunk.Add(chunkPoints[indexNext]);
                chunks.Add(chunk);
            }

            // Conversion to IntPoint truncates the coordinates for Clipper.
            var chunkPolygons = chunks.Select(d => d.Select(v => new IntPoint(v.X, v.Y)).ToList()).ToList();
            var offsetChunkPolygons = new List<List<IntPoint>>(chunkPolygons.Count);
            foreach (var polygon in chunkPolygons)
            {
                // An offset of 10 000 per side turns each open arc into a band; only the first
                // outline Clipper returns is used.
                var offsetPolygons = OffsetLineToPolygon(polygon, 10_000);
                offsetChunkPolygons.Add(offsetPolygons[0]);
            }

            var trianglePolygons = new List<IList<Vec3>>();
            foreach (var polygon in offsetChunkPolygons)
            {
                trianglePolygons.Add(TriangulatePolygon(polygon));
            }

            var probeMeshDto = new MeshDto { Name = "ProbePoint" };
            int index = 0;

            // Dashes alternate between the two colour values by index, all at z = -100; index
            // carries across calls so patch indices match vertex positions in the DTO.
            for (int i = 0; i < trianglePolygons.Count; i++)
                AppendTriangulatedPolygonToMesh(probeMeshDto, trianglePolygons[i], ref index, i % 2 == 0 ? 0xFF000000 : 0xFFFFFFFF, -100);

            if (!string.IsNullOrEmpty(name))
            {
                // Keeps circle points with X ≤ x and Y ≥ y, roughly the quarter from 90 to 180
                // degrees, in angle order; appending the centre closes a quarter-disc that is
                // filled as a backdrop for the label.
                var textBasePoints = dots.Where(p => p.X <= x && p.Y >= y).ToList();
                textBasePoints.Add(new Vector(x, y));
                var textTriangulatedPolygon = TriangulatePolygon(textBasePoints);
                AppendTriangulatedPolygonToMesh(probeMeshDto, textTriangulatedPolygon, ref index, 0xFFFFFFFF, -50);

                var textProbe = new TextDto();
                // Label height is 10 mil in board units; the text is shifted left by 0.6 and up by
                // 0.1 of its size from the centre, and its z of -150 differs from the ring (-100)
                // and the backdrop (-50).
                textProbe.Size = MathHelper.ConvertMilToCoord(10);
                textProbe.Color = 0xFF000000;
                textProbe.X = (int)(x - 0.6 * textProbe.Size);
                textProbe.Y = (int)(y + 0.1 * textProbe.Size);
                textProbe.Z = -150;
                textProbe.Text = name;
                textProbe.Font = ColorLegendFontName;
                textProbe.Rotation = 0;
                probeMeshDto.Texts.Add(textProbe);
            }

            var jsonString = ConvertMeshDtoToJsonString(probeMeshDto);
            return jsonString;
        }

        /// <summary>
        /// Builds one mesh item holding all polygons' triangles. Inputs are flat triangle lists, so
        /// every third vertex closes a triangle. Vertices are not shared, so the running index
        /// simply counts vertices, and triangle k uses indices 3k, 3k+1 and 3k+2 across all
        /// polygons.
        /// </summary>
        private RT_PCB.IPCB_MeshObject CreateMeshObject(string name, string layerName, Func<Vec3, uint> getColorForVertex, List<IList<Vec3>> polygons)
        {
            // Создаем меш-объект
            RT_PCB.IPCB_MeshObject meshObject = new PDNAnalyzer.DataModel.MeshObject();

            var meshItemList = meshObject.GetMeshItems();

            // Создаем объект для хранения всех вершин
            RT_PCB.IPCB_MeshItem meshItem = new PDNAnalyzer.DataModel.MeshItem();
            meshItem.SetName(name);
            meshItem.SetLayerName(layerName);

            // Получаем списки цветов и вершин
            var colorList = meshItem.GetColorList();
            var vertexList = meshItem.GetVertexList();

            // Добавляем треугольники из полигонов
            int index = 0;
            foreach (var polygon in polygons)
            {
                var triangleList = meshItem.GetTriangleList();
                for (int i = 0; i < polygon.Count; i++)
                {
                    var point = polygon[i];
                    var meshVertex = new PCB.MeshVertex();
                    // Coordinates are narrowed to float and Z is flattened to 0.
                    meshVertex.X = (float)point.X;
                    meshVertex.Y = (float)point.Y;
                    meshVertex.Z = 0;
                    vertexList.Add(meshVertex);
                    // One colour is added per vertex, keeping the colour list parallel to the
                    // vertex list.
                    var color = getColorForVertex.Invoke(point);
                    colorList.Add(color);

                    if (i % 3 == 2)
                    {
                        var meshTriangle = new PCB.MeshTriangle();
                        meshTriangle.Ind1 = index++;
                        meshTriangle.Ind2 = index++;
                        meshTriangle.Ind3 = index++;
                        triangleList.Add(meshTriangle);
                    }
                }
            }

            // Добавляем меш-объект в список меш-объектов
            meshItemList.Add(meshItem);

            return meshObject;
        }

        /// <summary>
        /// Treats the legend vertices as a triangle strip where patch i is (i, i+1, i+2). With
        /// vertex 0 top, 1 bottom and 2 top, patch 0 is top-bottom-top and patch 1 is
        /// bottom-top-bottom, so each pair of patches fills one rectangle.
        /// </summary>
        private void GenerateLegendPatches(int patchNumber, MeshDto result)
        {
            for (int i = 0; i < patchNumber; i++)
            {
                var patch = new List<int>();

                patch.Add(i);
                patch.Add(i + 1);
                patch.Add(i + 2);

                result.Patches.Add(patch);
            }
        }

        /// <summary>
        /// Emits vertex pairs left to right; integer division i / 2 gives vertices 2k and 2k+1 the
        /// same x. Even indices lie on the strip's top edge sy + 2·step and odd ones on its bottom
        /// edge sy. Each coordinate is truncated to int and then shifted by the board origin.
        /// </summary>
        private void GenerateLegendVertices(int vertexNumber, double sx, double step, double sy, MeshDto result, int boardXOrigin, int boardYOrigin)
        {
            for (int i = 0; i < vertexNumber; i++)
            {
                double x = sx + (i / 2 * step);
                double y = sy + 2 * step;
                double z = 0;

                if (i % 2 == 1)
                {
                    y = sy;
                }

                var vertex = new List<int>
                {
                    (int)x + boardXOrigin,
                    (int)y + boardYOrigin,
                    (int)z
                };

                result.Vertices.Add(vertex);
            }
        }

        /// <summary>
        /// Gives each vertex pair the colour for position k/50 with k = j / 2, so the left pair
        /// gets 0 and the right pair gets 1 (j = 100 and 101 give 50 · 0.02). The palette comes
        /// from MathHelper.CalculateColorRgbFromIndex with the two-sided flag.
        /// </summary>
        private void GenerateColorGradient(int numberOfRect, int vertexNumber, MeshDto result, bool isTwoSidedGradient)
        {
            double step = 1.0 / numberOfRect;

            for (int j = 0; j < vertexNumber; j++)
            {
                float currentValue = (float)(j / 2 * step);
                float cr = 0;
                float cg = 0;
                float cb = 0;
                MathHelper.CalculateColorRgbFromIndex(currentValue, ref cr, ref cg, ref cb, isTwoSidedGradient);
                uint color = GraphicHelper.ToUIntColor(cr, cg, cb);

                result.Colors.Add(color);
            }
        }

        /// <summary>
        /// Places nine labels evenly across the strip width, one step below its bottom edge, with
        /// font size equal to step. Label i shows minValue + i·(max − min)/8; e.g. min 0 and max
        /// 800 give 0, 100, ..., 800, and equal min and max give nine identical labels.
        /// </summary>
        private void GenerateLegendStepText(BoundingBox bounds, double maxValue, double minValue, double sx, double sy, double step, uint textColor, MeshDto result, int boardXOrigin, int boardYOrigin)
        {
            int strNumber = 9;
            double xStep = (bounds.DimensionX.Max - bounds.DimensionX.Min) / (strNumber - 1);
            double stepValue = (maxValue - minValue) / (strNumber - 1);

            for (int i = 0; i < strNumber; i++)
            {
                double x = sx + i * xStep;
                double y = sy - step;
                double z = 0;

                double value = minValue + i * stepValue;
                // Three significant digits keep the labels short.
                string stringValue = DoubleToEngineerString(value, 3);

                var txt = new TextDto
                {
                    Color = textColor,
                    X = (int)x + boardXOrigin,
                    Y = (int)y + boardYOrigin,
                    Z = (int)z,
                    Size = (int)step,
                    Text = stringValue,
                    Font = ColorLegendFontName,
                    Rotation = 0
                };

                result.Texts.Add(txt);
            }
        }

        /// <summary>
        /// Scales the value into an SI-prefixed range using thresholds from 1e24 down to 1e-15,
        /// then appends the prefix letter. Example: 1234.5 hits the 1e3 branch, becomes 1.2345,
        /// formats with G3 as 1.23 and returns 1.23K. Magnitudes below 1e-15, including 0 and NaN,
        /// print as 0 with no suffix.
        /// </summary>
        private string DoubleToEngineerString(double val, int maxSignificant = 4)
        {
            double dbl;
            var absVal = Math.Abs(val);
            string eng;
            if (absVal >= 1e24)
            {
                eng = "Y";
                dbl = val * 1e-24;
            }
            else if (absVal >= 1e21)
            {
                eng = "Z";
                dbl = (val * 1e-21);
            }
            else if (absVal >= 1e18)
            {
                eng = "E";
                dbl = (val * 1e-18);
            }
            else if (absVal >= 1e15)
            {
                eng = "P";
                dbl = (val * 1e-15);
            }
            else if (absVal >= 1e12)
            {
                eng = "T";
                dbl = (val * 1e-12);
            }
            else if (absVal >= 1e9)
            {
                eng = "G";
                dbl = (val * 1e-9);
            }
            else if (absVal >= 1e6)
            {
                eng = "M";
                dbl = (val * 1e-6);
            }
            else if (absVal >= 1e3)
            {
                eng = "K";
                dbl = (val * 1e-3);
            }
            else if (absVal >= 1e0)
            {
                eng = "";
                dbl = (val);
            }
            else if (absVal >= 1e-3)
            {
                eng = "m";
                dbl = (val * 1e3);
            }
            else if (absVal >= 1e-6)
            {
                eng = "u";
                dbl = (val * 1e6);
            }
            else if (absVal >= 1e-9)
            {
                eng = "n";
                dbl = (val * 1e9);
            }
            else if (absVal >= 1e-12)
            {
                eng = "p";
                dbl = (val * 1e12);
            }
            else if (absVal >= 1e-15)
            {
                eng = "f";
                dbl = (val * 1e15);
            }
            else
            {
                eng = "";
                dbl = 0;
            }

            //если мы попадаем в океан десятичных цифр, то наш double начнёт выводиться в виде 14.000000000001, укорачиваем
            //через строковое преобразование, чтобы удобнее применить ограничение значащих цифр
            var inv = CultureInfo.CurrentCulture;
            var dblStr = dbl.ToString($"G{maxSignificant}", inv);
            var result = string.Format(inv, "{0}{1}", dblStr, eng);

            return result;
        }

        private void GenerateUnitsName(HeatMapType heatMapType, uint textColor, BoundingBox bounds, double step, double sy, MeshDto result, int boardXOrigin, int boardYOrigin)
        {
            // Resistance maps get the Dimensions_Omh resource string; every other map type gets
            // Dimensions_Ps.
            string units = heatMapType == HeatMapType.Resistance
                ? Resources.Dimensions_Omh
                : Resources.Dimensions_Ps;
            // Placed one step right of the strip's right end and half a step above its bottom
            // edge, sized like the value labels.
            var txt = new TextDto
            {
                Color = textColor,
                X = (int)(bounds.DimensionX.Max + step + boardXOrigin),
                Y = (int)(sy + step / 2 + boardYOrigin),
                Z = 0,
                Size = (int)step,
                Text = units,
                Font = ColorLegendFontName,
                Rotation = 0
            };

            result.Texts.Add(txt);
        }

        /// <summary>
        /// Builds a box from (0,0) to the board's width and height and drops X1 and Y1, so legend
        /// positions are relative and callers add the board origin.
        /// </summary>
        private BoundingBox CreateBorderBounds(PCB.CoordRect boundingRectangle)
        {
            var borderBounds = new BoundingBox();
            borderBounds.AddPoint(0, 0, 0);

            int borderWidth = boundingRectangle.X2 - boundingRectangle.X1;
            int borderHeight = boundingRectangle.Y2 - boundingRectangle.Y1;

            borderBounds.AddPoint(borderWidth, borderHeight, 0);

            return borderBounds;
        }

        /// <summary>
        /// Appends a flat triangle list to the DTO with one colour and a fixed z. index must equal
        /// the number of vertices already in the DTO, since each completed triangle takes the next
        /// three indices; passing it by ref keeps consecutive calls aligned.
        /// </summary>
        private void AppendTriangulatedPolygonToMesh(MeshDto probeMeshDto, IList<Vec3> triangulatedPolygon, ref int index, uint color, int z)
        {
            for (int i = 0; i < triangulatedPolygon.Count; i++)
            {
                var p = triangulatedPolygon[i];
                probeMeshDto.Vertices.Add(new List<int> { (int)p.X, (int)p.Y, z });
                probeMeshDto.Colors.Add(color);

                if (i % 3 == 2)
                {
                    int ind1 = index++;
                    int ind2 = index++;
                    int ind3 = index++;
                    probeMeshDto.Patches.Add(new List<int> { ind1, ind2, ind3 });
                }
            }
        }

        /// <summary>
        /// Outlines an open polyline with round joins at corners and butt ends, offsetFactor units
        /// on each side. An empty polyline yields no outlines and returns an empty list.
        /// </summary>
        private List<List<IntPoint>> OffsetLineToPolygon(List<IntPoint> polyline, double offsetFactor)
        {
            const double miter = 2;
            const double roundPrecision = 0.25;
            var clipperOffset = new ClipperOffset(miter, roundPrecision);
            // This replaces the 0.25 given to the constructor, so rounded joins may deviate up to
            // 1000 units from a true arc, which keeps the vertex count low.
            clipperOffset.ArcTolerance = 1_000;
            clipperOffset.AddPath(polyline, JoinType.jtRound, EndType.etOpenButt);
            var result = new List<List<IntPoint>>();
            clipperOffset.Execute(ref result, offsetFactor);

            var closedPolygons = new List<List<IntPoint>>();
            foreach (var polygon in result)
            {
                // Repeating the first point closes each ring explicitly before triangulation.
                polygon.Add(polygon[0]);
                closedPolygons.Add(polygon);
            }

            return closedPolygons;
        }

        /// <summary>
        /// Copies X and Y into contour vertices with Z = 0 and passes them to the shared
        /// tessellation; the Vector overload below does the same.
        /// </summary>
        private IList<Vec3> TriangulatePolygon(List<IntPoint> polygon)
        {
            var points = polygon.Select(p => new ContourVertex
            {
                Position = new Vec3
                {
                    X = p.X,
                    Y = p.Y,
                    Z = 0
                }
            })
            .ToArray();

            return TriangulatePolygonCore(points);
        }

        private IList<Vec3> TriangulatePolygon(List<Vector> polygon)
        {
            ContourVertex[] points = polygon.Select(p => new ContourVertex
            {
                Position = new Vec3
                {
                    X = p.X,
                    Y = p.Y,
                    Z = 0
                }
            })
            .ToArray();

            return TriangulatePolygonCore(points);
        }

        /// <summary>
        /// Tessellates one contour with the LibTess defaults (even-odd winding, triangles). It
        /// expands the indexed result into a flat list where each triangle contributes its three
        /// positions in order. Shared vertices are therefore repeated, and the list length is 3 ×
        /// ElementCount.
        /// </summary>
        private IList<Vec3> TriangulatePolygonCore(ContourVertex[] points)
        {
            var tess = new Tess();
            tess.AddContour(points);
            tess.Tessellate();

            var resultPolygon = new List<Vec3>();

            for (int i = 0; i < tess.ElementCount; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    var index = tess.Elements[i * 3 + j];
                    var vertex = tess.Vertices[index];
                    resultPolygon.Add(vertex.Position);
                }
            }

            return resultPolygon;
        }

        private string ConvertMeshDtoToJsonString(MeshDto meshDto)
        {
            var jsonObj = Newtonsoft.Json.JsonConvert.SerializeObject(meshDto);
            // Wraps the serialized DTO as the value of a "name" key, producing {"name" :{...}}.
            var resultString = "{\"name\" :" + jsonObj + "}";
            return resultString;
        }
    }
}
