using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;

namespace Melnotro.LayerStackManager.Visualization;

/// <summary>
/// Encapsulates a visual model of a via span: a plated barrel along Z between its start and stop
/// layers (its radii may differ at the top and the bottom), with caps of the layers' height at its
/// ends. Only the arc from StartAngle to StopAngle is built (a half tube shows the barrel's inside).
/// </summary>
public class ViaModel : BaseVisualModel
{
    private readonly IStackupDocument stackupDocument;

    public IViaSpan Via { get; }

    public LayerModel StartLayerModel { get; }

    public LayerModel StopLayerModel { get; }

    public double InnerTopRadius { get; set; }

    public double OuterTopRadius { get; set; }

    public double InnerBottomRadius { get; set; }

    public double OuterBottomRadius { get; set; }

    public double CapRadius { get; set; }

    /// <summary>The barrel's height, between the caps.</summary>
    public double Height { get; set; }

    public double TopCapHeight { get; set; }

    public double BottomCapHeight { get; set; }

    public bool HasTopCap { get; set; }

    public bool HasBottomCap { get; set; }

    public int StepCount { get; set; } = 36;

    public double StartAngle { get; set; }

    public double StopAngle { get; set; } = 360.0;

    public ViaModel(IStackupDocument stackupDocument, IViaSpan via, LayerModel startLayerModel, LayerModel stopLayerModel)
    {
        this.stackupDocument = stackupDocument;
        Via = via;
        StartLayerModel = startLayerModel;
        StopLayerModel = stopLayerModel;
    }

    public override void Rebuild()
    {
        var meshBuilder = new MeshBuilder(true, false, false);
        AddTube(meshBuilder, InnerTopRadius, OuterTopRadius, Height * 0.5, InnerBottomRadius, OuterBottomRadius, -Height * 0.5);

        if (HasTopCap)
        {
            double z = Height * 0.5;
            AddTube(meshBuilder, InnerTopRadius, CapRadius, z + TopCapHeight, InnerTopRadius, CapRadius, z);
        }

        if (HasBottomCap)
        {
            double z = -Height * 0.5;
            AddTube(meshBuilder, InnerBottomRadius, CapRadius, z, InnerBottomRadius, CapRadius, z - BottomCapHeight);
        }

        var model = new GeometryModel3D
        {
            Geometry = meshBuilder.ToMesh(false),
            Material = FrontMaterial,
            BackMaterial = BackMaterial,
        };
        AttachedProperties.SetName(model, "Via");
        Content = model;
    }

    /// <summary>A ring of the given radii and height around Z = 0, over the via's arc.</summary>
    public GeometryModel3D GetTubeGeometry(double innerRadius, double outerRadius, double height)
    {
        var meshBuilder = new MeshBuilder(true, false, false);
        AddTube(meshBuilder, innerRadius, outerRadius, height * 0.5, innerRadius, outerRadius, -height * 0.5);
        return new GeometryModel3D
        {
            Geometry = meshBuilder.ToMesh(false),
            Material = FrontMaterial,
            BackMaterial = BackMaterial,
        };
    }

    /// <summary>
    /// The via's arc of the given radius, closed through its axis when it is no full circle, placed
    /// where the via stands (its transform), in the layers' plane.
    /// </summary>
    public IList<Point> GetTransformedContourPoints(double radius, int stepCount)
    {
        var points = Utils.GetArcPoints(StartAngle, StopAngle, radius, stepCount);
        if (StopAngle - StartAngle < 360.0)
            points.Add(new Point(0, 0));
        else
            points.RemoveAt(points.Count - 1);
        if (Transform != null)
            Utils.TransformPoints(Transform, points);
        return points;
    }

    /// <summary>
    /// Outer and inner walls between the top and bottom radii, the top and bottom rings, and the
    /// two end faces of a partial arc.
    /// </summary>
    private void AddTube(MeshBuilder meshBuilder, double innerTop, double outerTop, double topZ, double innerBottom, double outerBottom, double bottomZ)
    {
        var outerTopPoints = Ring(outerTop, topZ);
        var outerBottomPoints = Ring(outerBottom, bottomZ);
        var innerTopPoints = Ring(innerTop, topZ);
        var innerBottomPoints = Ring(innerBottom, bottomZ);

        for (int i = 1; i < outerTopPoints.Count; i++)
        {
            // Outer wall, facing out
            meshBuilder.AddTriangle(outerBottomPoints[i - 1], outerBottomPoints[i], outerTopPoints[i]);
            meshBuilder.AddTriangle(outerBottomPoints[i - 1], outerTopPoints[i], outerTopPoints[i - 1]);
            // Inner wall, facing the axis
            meshBuilder.AddTriangle(innerBottomPoints[i], innerBottomPoints[i - 1], innerTopPoints[i - 1]);
            meshBuilder.AddTriangle(innerBottomPoints[i], innerTopPoints[i - 1], innerTopPoints[i]);
            // Top and bottom rings
            meshBuilder.AddTriangle(innerTopPoints[i - 1], outerTopPoints[i - 1], outerTopPoints[i]);
            meshBuilder.AddTriangle(innerTopPoints[i - 1], outerTopPoints[i], innerTopPoints[i]);
            meshBuilder.AddTriangle(outerBottomPoints[i - 1], innerBottomPoints[i - 1], innerBottomPoints[i]);
            meshBuilder.AddTriangle(outerBottomPoints[i - 1], innerBottomPoints[i], outerBottomPoints[i]);
        }

        if (StopAngle - StartAngle < 360.0)
        {
            int last = outerTopPoints.Count - 1;
            meshBuilder.AddTriangle(innerBottomPoints[0], outerBottomPoints[0], outerTopPoints[0]);
            meshBuilder.AddTriangle(innerBottomPoints[0], outerTopPoints[0], innerTopPoints[0]);
            meshBuilder.AddTriangle(outerBottomPoints[last], innerBottomPoints[last], innerTopPoints[last]);
            meshBuilder.AddTriangle(outerBottomPoints[last], innerTopPoints[last], outerTopPoints[last]);
        }
    }

    private List<Point3D> Ring(double radius, double z)
    {
        var result = new List<Point3D>();
        foreach (var point in Utils.GetArcPoints(StartAngle, StopAngle, radius, StepCount))
            result.Add(new Point3D(point.X, point.Y, z));
        return result;
    }
}
