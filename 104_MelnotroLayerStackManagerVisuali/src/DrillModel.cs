/*
 * Builds a 3D drill for a via between two layer models, either as one cylinder with a conical tip
 * or as a short shank cylinder above a twisted, tapering bit. Rebuild reads the public size
 * properties and StepCount, assembles triangle meshes with HelixToolkit's MeshBuilder, and puts
 * them into Content. The profile and mesh helpers return local meshes that Rebuild moves into
 * place along Z. StartRotationAnimation adds a spin about the drill's own origin to the existing
 * Transform group, so the model must already be placed by a Transform3DGroup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;

namespace Melnotro.LayerStackManager.Visualization
{
    public class DrillModel : BaseVisualModel
    {
        public IViaSpan Via { get; }
        public LayerModel OuterLayerModel { get; }
        public LayerModel InnerLayerModel { get; }
        public double Radius { get; set; }
        public double Height { get; set; }
        public double ConeHeight { get; set; }
        public int StepCount { get; set; }
        public bool SimpleGeometry { get; set; }
        /// <summary>
        /// With both layers known, the drill counts as top when the outer layer sits above the
        /// inner one; with either layer missing it counts as top.
        /// </summary>
        public bool IsTop
        {
            get
            {
                if (InnerLayerModel != null && OuterLayerModel != null)
                {
                    return OuterLayerModel.Center.Z > InnerLayerModel.Center.Z;
                }
                return true;
            }
        }
        public DrillModel(IViaSpan via, LayerModel innerLayerModel, LayerModel outerLayerModel)
        {
            this.Via = via;
            InnerLayerModel = innerLayerModel;
            OuterLayerModel = outerLayerModel;
        }

        /// <summary>
        /// Radius, Height, ConeHeight and StepCount must be set before this runs, since every mesh
        /// is rebuilt from them.
        /// </summary>
        public override void Rebuild()
        {
            var group = new Model3DGroup();
            GeometryModel3D geometry;

            if(SimpleGeometry)
            {
                geometry = GetConeCylinderGeometry(Radius, Height, ConeHeight);
                HelixToolkit.Wpf.AttachedProperties.SetName(geometry, "Drill");
                group.Children.Add(geometry);
            }
            else
            {
                // The shank takes the upper third of the height. Example: Height 3, ConeHeight 0.6
                // puts the shank at z 1.5 to 0.5 and its cone tip down to -0.1, which sits inside
                // the bit.
                var topCylinderHeight = Height / 3.0;

                geometry = GetConeCylinderGeometry(Radius, topCylinderHeight, ConeHeight);
                AttachedProperties.SetName(geometry, "TopCylinder");
                geometry.Transform = Utils.GetTransform(new Vector3D(0, 0, Height * 0.5 - topCylinderHeight * 0.5));
                group.Children.Add(geometry);

                // The bit starts at the bottom of the shank. With Height 3 and ConeHeight 0.6 it
                // is 1.7 long plus a 0.6 tip, so it spans z 0.5 down to -1.8.
                double drillLength = Height - topCylinderHeight - ConeHeight * 0.5;
                double drillRadius = Radius * 0.9;

                geometry = GetDrillGeometry(0, drillLength, ConeHeight, drillRadius, drillRadius, StepCount, StepCount);

                // The twisted bit is faceted, so its normals are averaged to make it look smooth.
                BuildSmoothNormals(geometry);

                AttachedProperties.SetName(geometry, "Drill");
                geometry.Transform = Utils.GetTransform(new Vector3D(0, 0, Height * 0.5 - topCylinderHeight));
                group.Children.Add(geometry);
            }

            Content = group;
        }
        private GeometryModel3D GetConeCylinderGeometry(double radius, double height, double coneHeight)
        {
            var points = Utils.GetArcPoints(0, 360, radius, StepCount);

            var cylinderGeomety = GetExtrudedPolylineGeometry(points, 0, height);
            // A cone of height 0 gives a flat disc that caps the top of the cylinder.
            var topGeomerty = GetConeGeometry(points, height * 0.5, 0, true);
            // The fan is wound the other way from the top cap because the cone's apex points down.
            var bottomGeomerty = GetConeGeometry(points, -height * 0.5, coneHeight, false);

            MeshBuilder builder = new MeshBuilder(false, false, false);
            builder.Append(cylinderGeomety.Geometry as MeshGeometry3D);
            builder.Append(topGeomerty.Geometry as MeshGeometry3D);
            builder.Append(bottomGeomerty.Geometry as MeshGeometry3D);

            return new GeometryModel3D
            {
                Geometry = builder.ToMesh(false),
                Material = FrontMaterial,
                BackMaterial = BackMaterial,
            };
        }
        /// <summary>
        /// The two lists run in parallel: each normal in VertexNormals belongs to the vertex index
        /// at the same place in VertexIndices.
        /// </summary>
        private class NormalInfo
        {
            public List<Vector3D> VertexNormals { get; set; }
            public List<int> VertexIndices { get; set; }
        }
        /// <summary>
        /// Vertices are grouped by exact Point3D equality with no tolerance. Every vertex in a
        /// group gets the normalized sum of the group's per-vertex normals, so faces meet without
        /// visible seams.
        /// </summary>
        private void BuildSmoothNormals(GeometryModel3D model)
        {
            if (model.Geometry is not MeshGeometry3D mesh)
                return;

            var calculatedNormals = MeshGeometryHelper.CalculateNormals(mesh);
            var dictNormals = new Dictionary<Point3D, NormalInfo>();

            for (int iVertex = 0; iVertex < mesh.Positions.Count; iVertex++)
            {
                var vertex = mesh.Positions[iVertex];
                if (!dictNormals.TryGetValue(vertex, out var vertexNormals))
                {
                    vertexNormals = new NormalInfo { VertexNormals = new List<Vector3D>(), VertexIndices = new List<int>() };
                    dictNormals.Add(vertex, vertexNormals);
                }
                vertexNormals.VertexNormals.Add(calculatedNormals[iVertex]);
                vertexNormals.VertexIndices.Add(iVertex);
            }

            foreach (var normalInfo in dictNormals.Values)
            {
                var sumNormal = new Vector3D(0, 0, 0);
                foreach (var normal in normalInfo.VertexNormals)
                {
                    sumNormal += normal;
                }
                sumNormal.Normalize();
                foreach (var normalIndex in normalInfo.VertexIndices)
                {
                    calculatedNormals[normalIndex] = sumNormal;
                }
            }

            mesh.Normals = calculatedNormals;
        }
        /// <summary>
        /// Builds rings of a rounded-rectangle cross-section at steps down from topZ. Each ring is
        /// turned a little further about Z, which gives the twist. Neighbouring rings are joined
        /// with quads, and the last ring is closed with a cap. The cross-section narrows over the
        /// last coneLength of the length.
        /// </summary>
        private GeometryModel3D GetDrillGeometry(double topZ, double length, double coneLength, double thickness, double radius, int vertSegmentCount, int horizSegmentCount)
        {
            var model = new GeometryModel3D();
            MeshBuilder meshBuilder = new MeshBuilder(false, false, false);

            double totalLength = length + coneLength;

            double bottomZ = topZ - totalLength;

            double stepLength = totalLength / vertSegmentCount;

            double perimeter = radius * 10;
            // Twist per step, in degrees. Example: totalLength 2.3, radius 0.9 (so perimeter 9)
            // and 10 segments give 2.3 / 9 * 360 / 10, about 9.2 degrees per step.
            double stepAngle = totalLength / perimeter * 360 / vertSegmentCount;

            double conicWidth = radius * 0.2;
            // The radius shrinks by the same amount on each step of the tip, so over the tip it
            // falls from radius toward 20% of radius.
            double stepRadiusRate = (radius - conicWidth) / (coneLength / stepLength);

            var points = GetRoundedRectanglePoints(thickness, radius * 2, horizSegmentCount, horizSegmentCount);

            List<Point> prevPoints = null;
            double overallAngle = 0.0;
            for(int iVertexStep = 0; iVertexStep < vertSegmentCount; iVertexStep++)
            {
                // Ring i is turned by -(i+1)*stepAngle. The previous ring uses the angle before
                // this step's decrement, so joined rings stay one step apart in angle.
                var prevTransform = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 0, 1), overallAngle));
                var currTransform = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 0, 1), overallAngle - stepAngle));

                double currZ = topZ - (iVertexStep * stepLength);
                overallAngle -= stepAngle;

                // The radius shrinks only while it is larger than one step, so it never goes to
                // zero or below.
                if (currZ < (bottomZ + coneLength) && radius > stepRadiusRate)
                {
                    radius -= stepRadiusRate;

                    points = GetRoundedRectanglePoints(thickness, radius * 2, horizSegmentCount, horizSegmentCount);
                }

                if (prevPoints != null)
                {
                    // Quads join point k of the previous ring to point k of this one. This needs
                    // both rings to have the same point count and order.
                    for (int iPoint = 1; iPoint < points.Count; ++iPoint)
                    {
                        var p4s = prevPoints[iPoint];
                        var p3s = prevPoints[iPoint - 1];
                        var p2s = points[iPoint - 1];
                        var p1s = points[iPoint];


                        // The previous ring's Z is worked out again from the step index instead of
                        // being stored.
                        var prevCurZ = topZ - ((iVertexStep - 1) * stepLength);
                        Point3D p4 = new Point3D(p4s.X, p4s.Y, prevCurZ);
                        Point3D p3 = new Point3D(p3s.X, p3s.Y, prevCurZ);
                        Point3D p2 = new Point3D(p2s.X, p2s.Y, currZ);
                        Point3D p1 = new Point3D(p1s.X, p1s.Y, currZ);

                        p4 = prevTransform.Transform(p4);
                        p3 = prevTransform.Transform(p3);
                        p2 = currTransform.Transform(p2);
                        p1 = currTransform.Transform(p1);

                        meshBuilder.AddTriangle(p4, p3, p2);
                        meshBuilder.AddTriangle(p4, p2, p1);
                    }
                }

                prevPoints = points;

                // The cap goes on the last ring, which sits at topZ - (vertSegmentCount - 1) *
                // stepLength.
                if(iVertexStep == vertSegmentCount - 1)
                {
                    // The last point of a profile repeats the first, so Count - 2 is the last
                    // distinct point. Quads then pair points from the two ends of the loop and
                    // move toward the middle to close the bottom face.
                    int endPointIndex = points.Count - 2;
                    for(int iPoint = 1; iPoint < points.Count / 2; iPoint++)
                    {
                        var p1s = points[iPoint];
                        var p2s = points[iPoint - 1];
                        var p3s = points[endPointIndex];
                        var p4s = points[endPointIndex - 1];

                        Point3D p1 = new Point3D(p1s.X, p1s.Y, currZ);
                        Point3D p2 = new Point3D(p2s.X, p2s.Y, currZ);
                        Point3D p3 = new Point3D(p3s.X, p3s.Y, currZ);
                        Point3D p4 = new Point3D(p4s.X, p4s.Y, currZ);

                        p1 = currTransform.Transform(p1);
                        p2 = currTransform.Transform(p2);
                        p3 = currTransform.Transform(p3);
                        p4 = currTransform.Transform(p4);

                        meshBuilder.AddTriangle(p1, p2, p3);
                        meshBuilder.AddTriangle(p1, p3, p4);
                        endPointIndex--;
                    }
                }
            }

            model.Geometry = meshBuilder.ToMesh(false);
            model.Material = FrontMaterial;
            model.BackMaterial = BackMaterial;

            return model;
        }
        /// <summary>
        /// Returns a closed loop around the origin: the side at +X runs up in Y, then one arc, then
        /// the side at -X runs down, then the second arc. The first point is repeated at the end.
        /// </summary>
        private List<Point> GetRoundedRectanglePoints(double width, double length, int widthStepCount, int lengthStepCount)
        {
            var halfLength = length * 0.5;
            var halfWidth = width * 0.5;

            Point p1 = new Point(halfWidth, -halfLength);
            Point p2 = new Point(-halfWidth, -halfLength);
            Point p3 = new Point(-halfWidth, halfLength);
            Point p4 = new Point(halfWidth, halfLength);

            Point centerP1 = new Point(0, 0);

            var centerRadius = (p1 - centerP1).Length;
            // Angle step in degrees for an arc length of width / widthStepCount on a circle
            // through the corners.
            var angleP1P2 = width / widthStepCount / (2 * Math.PI * centerRadius) * 360;

            var lengthStep = length / lengthStepCount;

            List<Point> points = new List<Point>();
            // The half-step margin leaves out the corner point even when floating-point sums land
            // just short of it. Example: length 1.8 and 4 steps add y = -0.9, -0.45, 0 and 0.45.
            for(double p4y = p1.Y; p4y < p4.Y - lengthStep * 0.5; p4y += lengthStep)
            {
                points.Add(new Point(p1.X, p4y));
            }
            var arcPoints = Utils.GetArcPointsByCount(Utils.GetRotation(p4 - centerP1), widthStepCount, centerRadius, angleP1P2);
            points.AddRange(arcPoints);

            for (double p2y = p3.Y; p2y > p2.Y + lengthStep * 0.5; p2y -= lengthStep)
            {
                points.Add(new Point(p3.X, p2y));
            }
            arcPoints = Utils.GetArcPointsByCount(Utils.GetRotation(p2 - centerP1), widthStepCount, centerRadius, angleP1P2);
            points.AddRange(arcPoints);
            points.Add(points.First());

            return points;
        }
        /// <summary>
        /// Builds only the side wall, centered on z, with one quad per polyline segment. Material
        /// is set later, after the meshes are merged.
        /// </summary>
        private GeometryModel3D GetExtrudedPolylineGeometry(List<Point> points, double z, double height)
        {
            var model = new GeometryModel3D();
            MeshBuilder meshBuilder = new MeshBuilder(false, false, false);

            var halfHeight = height * 0.5;
            for (int iPoint = 1; iPoint < points.Count; iPoint++)
            {
                Point3D p1 = new Point3D(points[iPoint - 1].X, points[iPoint - 1].Y, z - halfHeight);
                Point3D p2 = new Point3D(points[iPoint].X, points[iPoint].Y, z - halfHeight);
                Point3D p3 = new Point3D(points[iPoint].X, points[iPoint].Y, z + halfHeight);
                Point3D p4 = new Point3D(points[iPoint - 1].X, points[iPoint - 1].Y, z + halfHeight);

                meshBuilder.AddTriangle(p1, p2, p4);
                meshBuilder.AddTriangle(p2, p3, p4);
            }

            model.Geometry = meshBuilder.ToMesh(false);

            return model;
        }
        private GeometryModel3D GetConeGeometry(List<Point> points, double z, double height, bool isTop)
        {
            var model = new GeometryModel3D();
            MeshBuilder meshBuilder = new MeshBuilder(false, false, false);

            // The apex is on the Z axis, above z for a top cone and below it otherwise.
            Point3D inner = new Point3D(0, 0, z + (isTop ? height : -height));
            for (int iPoint = 1; iPoint < points.Count; iPoint++)
            {
                Point3D p1 = new Point3D(points[iPoint - 1].X, points[iPoint - 1].Y, z);
                Point3D p2 = new Point3D(points[iPoint].X, points[iPoint].Y, z);

                if (isTop)
                {
                    meshBuilder.AddTriangle(p1, p2, inner);
                }
                else
                {
                    meshBuilder.AddTriangle(p2, p1, inner);
                }
            }

            model.Geometry = meshBuilder.ToMesh(false);

            return model;
        }

        /// <summary>
        /// Created on the first successful call and reused by later calls, so it is added to the
        /// transform group only once.
        /// </summary>
        private RotateTransform3D animatedRotationTransform;

        public void StartRotationAnimation(int rotationCount, double durationInSec)
        {
            // The spin center is the model's local origin mapped through the current Transform, so
            // the drill turns about its own axis where it is placed.
            if (animatedRotationTransform == null && Transform is Transform3DGroup)
            {
                var topPos = Transform.Transform(new Point3D(0, 0, 0));
                animatedRotationTransform = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 0, 1), 0), topPos.X, topPos.Y, topPos.Z);
                (Transform as Transform3DGroup).Children.Add(animatedRotationTransform);
            }

            if (animatedRotationTransform != null)
            {
                // Drills that are not on top spin the other way.
                if (!IsTop)
                    rotationCount *= -1;

                // Each call starts again from 0 degrees. Example: rotationCount 2 turns a top
                // drill from 0 to -720 degrees and any other drill from 0 to +720 degrees, slowing
                // toward the end.
                var animation = new DoubleAnimation(0, -rotationCount * 360, new Duration(TimeSpan.FromSeconds(durationInSec)));
                animation.EasingFunction = new PowerEase { EasingMode = EasingMode.EaseOut };
                animatedRotationTransform.Rotation.BeginAnimation(AxisAngleRotation3D.AngleProperty, animation);
            }
        }
    }
}
