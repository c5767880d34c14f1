using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;

namespace Melnotro.LayerStackManager.Visualization;

/// <summary>
/// Encapsulates a visual model of a layer: a slab of Width (X) by Length (Y) by Height (Z) around
/// its center, with the outlines of the vias that pass through it cut out of it.
/// </summary>
public class LayerModel : BaseVisualModel
{
    private const int TextureSize = 512;

    public ILayer Layer { get; }

    public double Width { get; set; }

    public double Length { get; set; }

    public double Height { get; set; }

    /// <summary>Whether the slab's top and bottom faces show their edges.</summary>
    public bool Outline { get; set; }

    /// <summary>Whether the slab's top and bottom faces are hatched.</summary>
    public bool Hatch { get; set; }

    /// <summary>The vias that pass through this layer.</summary>
    public List<ViaModel> ViaModels { get; } = new List<ViaModel>();

    public LayerModel(ILayer baseLayer)
    {
        Layer = baseLayer;
    }

    public override void Rebuild()
    {
        var model = GetBoxWithCutsGeometry(Width, Length, Height);
        model.Material = FrontMaterial;
        model.BackMaterial = BackMaterial;
        AttachedProperties.SetName(model, Layer.Name);
        Content = model;

        if (Outline || Hatch)
            ApplyTextureToBox(model, Width, Length, Height, Outline, Hatch);
    }

    /// <summary>The outlines cut out of the slab: the vias' outer walls.</summary>
    protected virtual IList<IList<Point>> GetContoursToSubtract()
    {
        var result = new List<IList<Point>>();
        foreach (var viaModel in ViaModels)
        {
            result.Add(viaModel.GetTransformedContourPoints(Math.Max(viaModel.OuterTopRadius, viaModel.OuterBottomRadius), viaModel.StepCount));
        }
        return result;
    }

    /// <summary>The slab, its outline less the contours to subtract, extruded to the height around Z = 0.</summary>
    protected GeometryModel3D GetBoxWithCutsGeometry(double width, double length, double height)
    {
        var outline = new List<Point>
        {
            new Point(-width * 0.5, -length * 0.5),
            new Point(width * 0.5, -length * 0.5),
            new Point(width * 0.5, length * 0.5),
            new Point(-width * 0.5, length * 0.5),
        };

        var meshBuilder = new MeshBuilder(false, false, false);
        foreach (var contour in Utils.SubtractContours(outline, GetContoursToSubtract()))
        {
            GenerateExtrudedPolygon(meshBuilder, contour, height);
        }

        return new GeometryModel3D { Geometry = meshBuilder.ToMesh(false) };
    }

    /// <summary>
    /// Adds a closed polygon extruded to the height around Z = 0: its side walls and its top and
    /// bottom faces (the polygon cut into triangles).
    /// </summary>
    protected void GenerateExtrudedPolygon(MeshBuilder meshBuilder, IList<Point> polygon, double height)
    {
        var points = polygon.ToList();
        if (points.Count > 1 && points[0] == points[points.Count - 1])
            points.RemoveAt(points.Count - 1);
        if (points.Count < 3)
            return;
        // Counter-clockwise, so the faces' windings point outward.
        if (SignedArea(points) < 0)
            points.Reverse();

        double top = height * 0.5;
        double bottom = -height * 0.5;
        for (int i = 0; i < points.Count; i++)
        {
            var p0 = points[i];
            var p1 = points[(i + 1) % points.Count];
            meshBuilder.AddTriangle(new Point3D(p0.X, p0.Y, bottom), new Point3D(p1.X, p1.Y, bottom), new Point3D(p1.X, p1.Y, top));
            meshBuilder.AddTriangle(new Point3D(p0.X, p0.Y, bottom), new Point3D(p1.X, p1.Y, top), new Point3D(p0.X, p0.Y, top));
        }

        foreach (var (a, b, c) in Triangulate(points))
        {
            meshBuilder.AddTriangle(new Point3D(a.X, a.Y, top), new Point3D(b.X, b.Y, top), new Point3D(c.X, c.Y, top));
            meshBuilder.AddTriangle(new Point3D(c.X, c.Y, bottom), new Point3D(b.X, b.Y, bottom), new Point3D(a.X, a.Y, bottom));
        }
    }

    /// <summary>
    /// Draws the top and bottom faces of the slab into one image (the top face in its upper half)
    /// and maps it onto the model by the points' X and Y.
    /// </summary>
    protected void ApplyTextureToBox(GeometryModel3D model, double width, double length, double height, bool outline, bool hatch)
    {
        var drawList = new List<DrawInfo>
        {
            new DrawInfo(FaceOrientation.Top, new Rect(0, 0, TextureSize, TextureSize)),
            new DrawInfo(FaceOrientation.Bottom, new Rect(0, TextureSize, TextureSize, TextureSize)),
        };

        var color = (FrontMaterial as DiffuseMaterial)?.Brush is SolidColorBrush brush ? brush.Color : Colors.Gray;
        var visual = new DrawingVisual();
        using (var drawingContext = visual.RenderOpen())
        {
            drawingContext.DrawRectangle(new SolidColorBrush(color), null, new Rect(0, 0, TextureSize, TextureSize * 2));
            var pen = new Pen(new SolidColorBrush(Utils.GetDarkerColor(color, 0.6)), 3);
            foreach (var drawInfo in drawList)
            {
                if (outline)
                    drawingContext.DrawRectangle(null, pen, new Rect(drawInfo.Rect.X + 2, drawInfo.Rect.Y + 2, drawInfo.Rect.Width - 4, drawInfo.Rect.Height - 4));
                if (hatch)
                {
                    for (double d = 0; d < drawInfo.Rect.Width * 2; d += 32)
                    {
                        drawingContext.DrawLine(pen,
                            new Point(drawInfo.Rect.Left + Math.Min(d, drawInfo.Rect.Width), drawInfo.Rect.Top + Math.Max(0, d - drawInfo.Rect.Width)),
                            new Point(drawInfo.Rect.Left + Math.Max(0, d - drawInfo.Rect.Height), drawInfo.Rect.Top + Math.Min(d, drawInfo.Rect.Height)));
                    }
                }
            }
            DrawTexture(drawingContext, TextureSize, TextureSize, drawList);
        }

        var bitmap = new RenderTargetBitmap(TextureSize, TextureSize * 2, 96, 96, PixelFormats.Pbgra32);
        bitmap.Render(visual);

        if (model.Geometry is MeshGeometry3D mesh)
        {
            var coordinates = new PointCollection();
            foreach (var position in mesh.Positions)
            {
                double u = width > 0 ? (position.X + width * 0.5) / width : 0;
                double v = length > 0 ? (length * 0.5 - position.Y) / length : 0;
                coordinates.Add(new Point(u, position.Z >= 0 ? v * 0.5 : 0.5 + v * 0.5));
            }
            mesh.TextureCoordinates = coordinates;
        }
        model.Material = new DiffuseMaterial(new ImageBrush(bitmap) { ViewportUnits = BrushMappingMode.Absolute });
    }

    /// <summary>Draws what the layer shows on its faces; each face's place in the image is in the list.</summary>
    protected virtual void DrawTexture(DrawingContext drawingContext, int imageWidth, int imageHeight, List<DrawInfo> drawList)
    {
    }

    private static double SignedArea(IList<Point> points)
    {
        double area = 0;
        for (int i = 0; i < points.Count; i++)
        {
            var p0 = points[i];
            var p1 = points[(i + 1) % points.Count];
            area += p0.X * p1.Y - p1.X * p0.Y;
        }
        return area * 0.5;
    }

    /// <summary>Ear clipping of a simple counter-clockwise polygon.</summary>
    private static IEnumerable<(Point, Point, Point)> Triangulate(List<Point> polygon)
    {
        var indices = Enumerable.Range(0, polygon.Count).ToList();
        int guard = polygon.Count * polygon.Count;
        int i = 0;
        while (indices.Count > 3 && guard-- > 0)
        {
            int prev = indices[(i + indices.Count - 1) % indices.Count];
            int curr = indices[i % indices.Count];
            int next = indices[(i + 1) % indices.Count];
            var a = polygon[prev];
            var b = polygon[curr];
            var c = polygon[next];
            bool convex = Vector.CrossProduct(b - a, c - b) > 0;
            if (convex && !indices.Any(k => k != prev && k != curr && k != next && IsInside(polygon[k], a, b, c)))
            {
                yield return (a, b, c);
                indices.RemoveAt(i % indices.Count);
                i = 0;
            }
            else
            {
                i = (i + 1) % indices.Count;
            }
        }
        if (indices.Count == 3)
            yield return (polygon[indices[0]], polygon[indices[1]], polygon[indices[2]]);
    }

    private static bool IsInside(Point p, Point a, Point b, Point c)
    {
        double d1 = Vector.CrossProduct(b - a, p - a);
        double d2 = Vector.CrossProduct(c - b, p - b);
        double d3 = Vector.CrossProduct(a - c, p - c);
        return d1 >= 0 && d2 >= 0 && d3 >= 0;
    }
}
