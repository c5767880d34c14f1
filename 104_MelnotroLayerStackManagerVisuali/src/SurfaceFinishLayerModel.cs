/*
 * Draws a surface finish layer with the SignalLayerModel conductor geometry and merges a
 * ring-shaped cap into the same mesh when a via registered with this layer lies near the
 * conductor's start. The ring comes from the nearest via's tube geometry, between its widest outer
 * radius and its cap radius, at this layer's height.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;
using System.Linq;

namespace Melnotro.LayerStackManager.Visualization
{
    internal class SurfaceFinishLayerModel : SignalLayerModel
    {
        public SurfaceFinishLayerModel(ILayer baseLayer)
            : base(baseLayer)
        {
        }

        protected override GeometryModel3D GetBoxPipeWithCutsGeometry(double width, double height, List<Point> polyline)
        {
            MeshBuilder meshBuilder = new MeshBuilder(false, false, false);
            var model = new GeometryModel3D();

            // The cap is looked up at the polyline's first point.
            Point lastPoint = polyline[0];

            // add pipe geometry and via cap if applicable
            GeometryModel3D boxPipeModel = base.GetBoxPipeWithCutsGeometry(width, height, polyline);
            meshBuilder.Append(boxPipeModel.Geometry as MeshGeometry3D);

            GeometryModel3D capModel = GetViaCapModel(lastPoint);
            
            if (capModel != null)
                meshBuilder.Append(capModel.Geometry as MeshGeometry3D);

            model.Geometry = meshBuilder.ToMesh();
            return model;
        }

        private GeometryModel3D GetViaCapModel(Point center)
        {
            // A via matches only when its centre lies within ConductorWidth of the point in X and
            // Y; otherwise no cap is added.
            ViaModel viaModel = FindClosestViaModel(center, ConductorWidth);
            if (viaModel == null)
                return null;

            // Tessellated tube geometry is sufficient, because via endcaps are axis aligned
            GeometryModel3D tube = viaModel.GetTubeGeometry(Math.Max(viaModel.OuterTopRadius, viaModel.OuterBottomRadius), viaModel.CapRadius, Height);
            // Moves the tube to the point in the layer's local X and Y at Z 0, with the same
            // rotation arguments AddViaSpan uses for via models.
            Transform3DGroup transform = Utils.GetTransform(new Vector3D(center.X, center.Y, 0), new Vector3D(1, 1, 1), 0, 0, 90);
            Utils.TransformMesh(tube.Geometry as MeshGeometry3D, transform);

            return tube;
        }

        private ViaModel FindClosestViaModel(Point p, double maxDist)
        {
            ViaModel viaModel = null;
            double minDist = Double.MaxValue;

            // Keeps the via with the smallest squared distance; with no vias, null is returned.
            foreach (var via in ViaModels)
            {
                Point3D vc3 = via.Center;
                var vc = new Point(vc3.X, vc3.Y);
                // Squared distance, compared below against the squared conductor width. For a
                // width of 4, vias up to 4 units away still match.
                double dist = Point.Subtract(p, vc).LengthSquared;
                if (dist < minDist)
                {
                    viaModel = via;
                    minDist = dist;
                }
            }

            if (minDist <= maxDist * maxDist)
                return viaModel;
            else
                return null;
        }
    }
}
