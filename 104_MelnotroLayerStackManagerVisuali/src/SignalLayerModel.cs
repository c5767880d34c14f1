using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;

namespace Melnotro.LayerStackManager.Visualization;

/// <summary>Encapsulates a visual model of a signal (routing) layer.</summary>
public class SignalLayerModel : LayerModel
{
    /// <summary>How many conductors should be created on the layer</summary>
    /// <remarks>Note that this value represent the maximum number of conductors that can be created.<br/>
    /// If there are too many conductors to fit on the layer, the model will stop creating them when there is no more room.</remarks>
    public int DesirableConductorCount { get; set; }
    /// <summary>How many conductor lines were successfully created on the layer</summary>
    public int ConductorCount { get; private set; }
    /// <summary>Width of a conductor line</summary>
    public double ConductorWidth { get; set; }
    /// <summary>Minimal distance between layer conductor lines</summary>
    public double ConductorGap { get; set; }
    /// <summary>Default distance between a conductor start and the edge of the layer</summary>
    public double ConductorStartPos { get; set; }
    /// <summary>Whether conductors consist of straight lines, or they should have 90-degree turns.</summary>
    public bool StraightConductorLines { get; set; }

    public SignalLayerModel(ILayer baseLayer) : base(baseLayer)
    {
        this.DesirableConductorCount = 3;
        this.ConductorWidth = 0.1;
        this.ConductorGap = 0.3;
        this.ConductorStartPos = 0.2;
        this.StraightConductorLines = false;
    }
    public override void Rebuild()
    {
        MeshBuilder meshBuilder = new MeshBuilder(false, false, false);
        var model = new GeometryModel3D();
        this.ConductorCount = 0;
        // The loop can stop before DesirableConductorCount once a conductor would cross the far
        // edge; ConductorCount records how many were actually built.
        for (int i = 0; i < DesirableConductorCount; i++)
        {
            GeometryModel3D current;
            // Conductors step by ConductorGap from ConductorStartPos. Example: with the defaults
            // 0.2 and 0.3, the offsets are 0.2, 0.5 and 0.8.
            double pos = this.ConductorStartPos + this.ConductorGap * i;
            if (StraightConductorLines)
            {
                Point p0 = new Point(this.Width * 0.5, -this.Length * 0.5 + pos);
                // Keeps a margin equal to ConductorStartPos at the far edge as well.
                if (p0.Y > this.Length * 0.5 - this.ConductorStartPos)
                    break;
                Point p1 = new Point(-this.Width * 0.5, -this.Length * 0.5 + pos);
                var polyline = new List<Point>() { p0, p1 };
                current = this.GetBoxPipeWithCutsGeometry(this.ConductorWidth, this.Height, polyline);
            }
            else
            {
                // The bend is a 45-degree chamfer of half the gap, so neighbouring L-shaped traces
                // stay nested without touching.
                var dist = this.ConductorGap * 0.5;
                Point p0 = new Point(this.Width * 0.5, -this.Length * 0.5 + pos);
                if (p0.Y > this.Length * 0.5 - dist * 2)
                    break;
                // Each trace turns toward +Y at an X offset equal to its Y offset, which nests the
                // L shapes one inside another.
                Point p3 = new Point(-this.Width * 0.5 + pos, this.Length * 0.5);
                Point p1 = new Point(p3.X + dist, p0.Y);
                Point p2 = new Point(p3.X, p0.Y + dist);
                var polyline = new List<Point>() { p0, p1, p2, p3 };
                current = this.GetBoxPipeWithCutsGeometry(this.ConductorWidth, this.Height, polyline);
            }
            meshBuilder.Append(current.Geometry as MeshGeometry3D);
            ++this.ConductorCount;
        }

        model.Geometry = meshBuilder.ToMesh(false);
        model.Material = this.FrontMaterial;
        model.BackMaterial = this.BackMaterial;
        AttachedProperties.SetName(model, this.Layer.Name);
        Content = model;
    }
    protected override IList<IList<Point>> GetContoursToSubtract()
    {
        var result = new List<IList<Point>>();
        foreach (var viaModel in ViaModels)
        {
            result.Add(viaModel.GetTransformedContourPoints(viaModel.CapRadius, viaModel.StepCount));
        }
        return result;
    }
    //Builds a "box-like" geometry along the passed polyline so it can be used as a conductor model.
    //You can also specify cut points to create a geometry with 90-degree turns.
    protected virtual GeometryModel3D GetBoxPipeWithCutsGeometry(double width, double height, List<Point> polyline)
    {
        var model = new GeometryModel3D();

        MeshBuilder meshBuilder = new MeshBuilder(false, false, false);

        // Offsetting one way, then reversing and offsetting again, gives the two sides of the
        // trace in outline order. Reverse mutates the caller's list.
        var polyline1 = this.GetShiftedPolyline(polyline, width * 0.5);
        polyline.Reverse();
        var polyline2 = this.GetShiftedPolyline(polyline, width * 0.5);
        List<System.Windows.Point> allPolylines = new List<System.Windows.Point>();
        allPolylines.AddRange(polyline1);
        allPolylines.AddRange(polyline2);
        this.GenerateExtrudedPolygon(meshBuilder, allPolylines, height);
        model.Geometry = meshBuilder.ToMesh(false);
        return model;
    }
    private List<Point> GetShiftedPolyline(List<Point> polyline, double shift)
    {
        var movedPoints = new List<Point>();
        var prevP0 = new Point();
        var prevP1 = new Point();
        for (var i = 1; i < polyline.Count; i++)
        {
            var p0 = polyline[i - 1];
            var p1 = polyline[i];
            var dir = Utils.VectorFromPoints(p0, p1);
            p0 = this.GetTransPoint(p0, dir, -90, shift);
            p1 = this.GetTransPoint(p1, dir, -90, shift);
            if (i == 1)
                movedPoints.Add(p0);
            if (i > 1)
            {
                Point intersection;
                // Neighbouring offset segments are joined at their intersection to get a mitred
                // corner; parallel segments fall back to the start of the new segment.
                bool isIntesection = Utils.AreLinesIntersecting(prevP0, prevP1, p0, p1, out intersection);
                if (!isIntesection)
                    intersection = p0;

                movedPoints.Add(intersection);
            }

            if (i == polyline.Count - 1)
                movedPoints.Add(p1);

            prevP0 = p0;
            prevP1 = p1;
        }
        return movedPoints;
    }
    private Point GetTransPoint(Point fromP, Vector dir, double rotation, double scale)
    {
        // Rotates the segment direction by -90 degrees about Z to get the side normal. The
        // direction's length scales the shift, so it needs to be a unit vector for the shift to
        // equal half the width.
        var rotatedDir = Utils.GetTransform(new Vector3D(0, 0, 0), new Vector3D(1, 1, 1), 0, 0, rotation).Transform(new Vector3D(dir.X, dir.Y, 0));
        var moveVec = new Vector(rotatedDir.X, rotatedDir.Y) * scale;
        return fromP + moveVec;
    }
}
