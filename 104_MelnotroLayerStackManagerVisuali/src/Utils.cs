/*
 * Static helpers for a WPF and HelixToolkit 3D view of layer stacks. They build and apply 3D
 * transforms, generate arc points, do 2D and 3D vector geometry, subtract polygons through
 * Clipper, animate cameras, measure projected extents, collect text positions from visual trees,
 * format colors, text and values, and look up entries in a stackup's branches and branch sections.
 * The methods do not depend on each other's call order. The only shared state is the settable
 * DimPreferences used by ValueToString, plus a cached reflection handle and the integer scale
 * factor that SubtractContours applies on the way into Clipper and removes on the way out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.Abstractions;
using Melnotro.LayerStackManager.Contracts.IdTypes;
using HelixToolkit.Wpf;
using ClipperLib;
using Point = System.Windows.Point;
using Vector = System.Windows.Vector;

namespace Melnotro.LayerStackManager.Visualization
{
    public static class Utils
    {
        /// <summary>
        /// Looked up once through reflection because Visual3DModel is a non-public instance
        /// property; GetModel reads it for visuals that are not ModelVisual3D.
        /// </summary>
        static readonly PropertyInfo Visual3DModelPropertyInfo = typeof(Visual3D).GetProperty("Visual3DModel", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// Clipper works on integer coordinates, so points are multiplied by 1000 and rounded,
        /// keeping three decimal places: 1.2345 becomes 1235 and comes back as 1.235.
        /// </summary>
        const int ScaleFactor = 1000;

        /// <summary>
        /// Static and settable, so a change affects every later ValueToString call that formats an
        /// IDimValue.
        /// </summary>
        public static DimPreferences DimPreferences { get; set; } = DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();

        /// <summary>
        /// Children of a Transform3DGroup apply in order, so points rotate about Z, then Y, then X,
        /// then scale along world axes, then translate. The X rotation uses the axis (-1,0,0), so a
        /// positive rotX turns the opposite way to a rotation about +X. Identity parts are skipped,
        /// and all-default arguments return an empty group, which acts as the identity.
        /// </summary>
        public static Transform3DGroup GetTransform(Vector3D move, Vector3D scale, double rotX, double rotY, double rotZ)
        {
            var transGroup = new Transform3DGroup();

            if (rotZ != 0)
                transGroup.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 0, 1), rotZ)));

            if (rotY != 0)
                transGroup.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), rotY)));

            if (rotX != 0)
                transGroup.Children.Add(new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(-1, 0, 0), rotX)));

            if (scale.X != 1 || scale.Y != 1 || scale.Z != 1)
                transGroup.Children.Add(new ScaleTransform3D(scale));

            if (move.X != 0 || move.Y != 0 || move.Z != 0)
                transGroup.Children.Add(new TranslateTransform3D(move));

            return transGroup;
        }

        /// <summary>
        /// Translation only, since unit scale and zero angles add no other children.
        /// </summary>
        public static Transform3DGroup GetTransform(Vector3D origin)
        {
            return GetTransform(origin, new Vector3D(1, 1, 1), 0, 0, 0);
        }

        /// <summary>
        /// Returns stepCount + 1 points with both ends included. Angles are in degrees. When stop
        /// is below start, 360 is added so the arc always runs toward increasing angles: start 350,
        /// stop 10 and stepCount 2 give 350, 360 and 370. An int fourth argument selects this
        /// overload, and a double selects the stepAngle one.
        /// </summary>
        public static List<Point> GetArcPoints(double startAngle, double stopAngle, double radius, int stepCount,
            double x0 = 0, double y0 = 0)
        {
            if (stopAngle < startAngle)
            {
                stopAngle += 360;
            }

            var list = new List<Point>();
            for (var i = 0; i <= stepCount; i++)
            {
                var angle = startAngle + (stopAngle - startAngle) * ((double)i / stepCount);
                var x = x0 + Math.Cos(angle * Math.PI / 180) * radius;
                var y = y0 + Math.Sin(angle * Math.PI / 180) * radius;
                list.Add(new Point(x, y));
            }

            return list;
        }

        /// <summary>
        /// Steps by a fixed angle, so the stop angle is reached only when the span is a multiple of
        /// stepAngle: 0 to 90 by 30 gives 0, 30, 60 and 90, but by 40 gives only 0, 40 and 80.
        /// Float accumulation can also drop the last point.
        /// </summary>
        public static List<Point> GetArcPoints(double startAngle, double stopAngle, double radius, double stepAngle,
            double x0 = 0, double y0 = 0)
        {
            if (stopAngle < startAngle)
            {
                stopAngle += 360;
            }

            var list = new List<Point>();
            for (var angle = startAngle; angle <= stopAngle; angle += stepAngle)
            {
                var x = x0 + Math.Cos(angle * Math.PI / 180) * radius;
                var y = y0 + Math.Sin(angle * Math.PI / 180) * radius;
                list.Add(new Point(x, y));
            }

            return list;
        }

        /// <summary>
        /// Produces exactly pointCount points from startAngle onward without wrapping or clamping,
        /// so the total sweep is (pointCount - 1) * stepAngle degrees.
        /// </summary>
        public static List<Point> GetArcPointsByCount(double startAngle, int pointCount, double radius, double stepAngle,
            double x0 = 0, double y0 = 0)
        {
            var list = new List<Point>();
            var angle = startAngle;
            for (var i = 0; i < pointCount; i++)
            {
                var x = x0 + Math.Cos(angle * Math.PI / 180) * radius;
                var y = y0 + Math.Sin(angle * Math.PI / 180) * radius;
                list.Add(new Point(x, y));
                angle += stepAngle;
            }

            return list;
        }

        /// <summary>
        /// Standard 2D rotation by degrees, counterclockwise in y-up math axes: (1,0) by 90 gives
        /// about (0,1). In WPF's y-down screen space it appears clockwise.
        /// </summary>
        public static Vector Rotate(this Vector vector, double angle)
        {
            var cosa = Math.Cos(angle * Math.PI / 180);
            var sina = Math.Sin(angle * Math.PI / 180);

            return new Vector(cosa * vector.X - sina * vector.Y, sina * vector.X + cosa * vector.Y);
        }

        /// <summary>
        /// Math.Atan2 gives radians in (-pi, pi], so the result is degrees in (-180, 180].
        /// </summary>
        public static double GetRotation(this Vector vector)
        {
            return Math.Atan2(vector.Y, vector.X) * 180 / Math.PI;
        }

        static List<IntPoint> ToIntPoints(IList<Point> contour)
        {
            var clipperList = new List<IntPoint>();
            foreach (var contourPoint in contour)
            {
                clipperList.Add(new IntPoint((long)Math.Round(contourPoint.X * ScaleFactor), (long)Math.Round(contourPoint.Y * ScaleFactor)));
            }

            return clipperList;
        }

        static List<Point> FromIntPoints(List<IntPoint> contour)
        {
            var wpfList = new List<Point>();
            foreach (var contourPoint in contour)
            {
                wpfList.Add(new Point((double)contourPoint.X / ScaleFactor, (double)contourPoint.Y / ScaleFactor));
            }

            return wpfList;
        }

        /// <summary>
        /// Returns the parts of sourceContour that lie outside all the clip contours. With no clip
        /// contours, the source list instance itself is returned as the single element without any
        /// rounding. The difference may yield several pieces, or none when the source is fully
        /// covered. A false result from Execute is raised as an exception instead of returning
        /// partial output.
        /// </summary>
        public static IList<IList<Point>> SubtractContours(IList<Point> sourceContour,
            IList<IList<Point>> contoursToSubstract)
        {
            var resultList = new List<IList<Point>>();

            if (contoursToSubstract == null || contoursToSubstract.Count == 0)
            {
                resultList.Add(sourceContour);
                return resultList;
            }

            var clipper = new Clipper();
            // Only the source contour is the subject. Each contour to subtract is a clip polygon,
            // so they are removed together in one Execute.
            clipper.AddPolygon(ToIntPoints(sourceContour), PolyType.ptSubject);
            foreach (IList<Point> contour in contoursToSubstract)
            {
                clipper.AddPolygon(ToIntPoints(contour), PolyType.ptClip);
            }

            var results = new List<List<IntPoint>>();
            var successed = clipper.Execute(ClipType.ctDifference, results);
            if (!successed)
            {
                throw new Exception("Cannot subtract contours from polygon");
            }

            foreach (List<IntPoint> result in results)
            {
                // Every point passes through the 1/1000 grid, so coordinates come back rounded to
                // three decimals.
                resultList.Add(FromIntPoints(result));
            }

            return resultList;
        }

        /// <summary>
        /// Transforms in place. Each point is lifted to z = 0, transformed, and its resulting Z is
        /// dropped, so only the XY footprint of a 3D transform is kept.
        /// </summary>
        public static void TransformPoints(Transform3D t, List<Point> points)
        {
            for (var i = 0; i < points.Count; i++)
            {
                var p = t.Transform(new Point3D(points[i].X, points[i].Y, 0));
                points[i] = new Point(p.X, p.Y);
            }
        }

        /// <summary>
        /// Overwrites each entry of the caller's list instead of returning a new one.
        /// </summary>
        public static void TransformPoints(Transform3D t, List<Point3D> points)
        {
            for (var i = 0; i < points.Count; i++)
            {
                points[i] = t.Transform(points[i]);
            }
        }

        /// <summary>
        /// Returns the unit direction from p1 toward p2; the distance between the points is
        /// discarded.
        /// </summary>
        public static Vector VectorFromPoints(Point p1, Point p2)
        {
            var v = p2 - p1;
            v.Normalize();
            return v;
        }

        public static Vector3D VectorFromPoints(Point3D p1, Point3D p2)
        {
            var v = p2 - p1;
            v.Normalize();
            return v;
        }

        public static void Swap<T>(ref T x, ref T y)
        {
            var tempSwap = y;
            y = x;
            x = tempSwap;
        }

        /// <summary>
        /// Treats both inputs as infinite lines, not segments, written as a*x + b*y = c and solved
        /// by Cramer's rule. Example: (0,0)-(2,2) gives a1=2, b1=-2, c1=0, and (0,2)-(2,0) gives
        /// a2=-2, b2=-2, c2=-4. The determinant is -8, so x = (0 - 8) / -8 = 1 and y = (-8 - 0) /
        /// -8 = 1.
        /// </summary>
        public static bool AreLinesIntersecting(Point line1P1, Point line1P2, Point line2P1, Point line2P2,
            out Point intersectingP)
        {
            var a1 = line1P2.Y - line1P1.Y;
            var b1 = line1P1.X - line1P2.X;
            var c1 = a1 * line1P1.X + b1 * line1P1.Y;

            var a2 = line2P2.Y - line2P1.Y;
            var b2 = line2P1.X - line2P2.X;
            var c2 = a2 * line2P1.X + b2 * line2P1.Y;

            var determinant = a1 * b2 - a2 * b1;

            // A zero determinant means parallel or coincident lines; it reports false with the out
            // point set to (0,0). The test is exact, so nearly parallel lines return a very
            // distant point.
            if (determinant == 0)
            {
                intersectingP = new Point(0, 0);
                return false;
            }

            var x = (b2 * c1 - b1 * c2) / determinant;
            var y = (a1 * c2 - a2 * c1) / determinant;
            intersectingP = new Point(x, y);
            return true;
        }

        /// <summary>
        /// The camera properties get their final values first. Each animation then runs from the
        /// old value to the new one over that base value. When an animation completes, it is
        /// removed with BeginAnimation(null) so the property shows the already-set final value. The
        /// three animations share one counter, and onCompleted fires once the third has finished.
        /// With animationTime zero or less, the camera jumps at once and onCompleted is not
        /// invoked.
        /// </summary>
        public static void AnimateCameraTo(ProjectionCamera camera, Point3D newPosition, Vector3D newDirection,
            Vector3D newUpDirection, double animationTime, EventHandler onCompleted = null)
        {
            var oldPosition = camera.Position;
            var oldDirection = camera.LookDirection;
            var oldupDirection = camera.UpDirection;

            camera.Position = newPosition;
            camera.LookDirection = newDirection;
            camera.UpDirection = newUpDirection;

            if (animationTime > 0)
            {
                var counter = 0;
                var ani = new Point3DAnimation(oldPosition, newPosition,
                    new Duration(TimeSpan.FromMilliseconds(animationTime)))
                {
                    AccelerationRatio = 0.3,
                    DecelerationRatio = 0.5,
                    FillBehavior = FillBehavior.HoldEnd
                };
                // HoldEnd keeps the end value until this handler clears the animation, so the
                // position does not snap back before the base value takes over.
                ani.Completed += (s, a) =>
                {
                    camera.BeginAnimation(ProjectionCamera.PositionProperty, null);
                    counter++;
                    if (counter >= 3 && onCompleted != null)
                    {
                        onCompleted(camera, null);
                    }
                };
                camera.BeginAnimation(ProjectionCamera.PositionProperty, ani);

                var ani2 = new Vector3DAnimation(oldDirection, newDirection,
                    new Duration(TimeSpan.FromMilliseconds(animationTime)))
                {
                    AccelerationRatio = 0.3,
                    DecelerationRatio = 0.5,
                    FillBehavior = FillBehavior.HoldEnd
                };
                ani2.Completed += (s, a) =>
                {
                    camera.BeginAnimation(ProjectionCamera.LookDirectionProperty, null);
                    counter++;
                    if (counter >= 3 && onCompleted != null)
                    {
                        onCompleted(camera, null);
                    }
                };
                camera.BeginAnimation(ProjectionCamera.LookDirectionProperty, ani2);

                var ani3 = new Vector3DAnimation(oldupDirection, newUpDirection,
                    new Duration(TimeSpan.FromMilliseconds(animationTime)))
                {
                    AccelerationRatio = 0.3,
                    DecelerationRatio = 0.5,
                    FillBehavior = FillBehavior.HoldEnd
                };
                ani3.Completed += (s, a) =>
                {
                    camera.BeginAnimation(ProjectionCamera.UpDirectionProperty, null);
                    counter++;
                    if (counter >= 3 && onCompleted != null)
                    {
                        onCompleted(camera, null);
                    }
                };
                camera.BeginAnimation(ProjectionCamera.UpDirectionProperty, ani3);
            }
        }

        /// <summary>
        /// Mutates the mesh in place. Normals go through the Vector3D overload of Transform, so
        /// translation does not move them, but rotation and scale do.
        /// </summary>
        public static void TransformMesh(MeshGeometry3D mesh, Transform3D t)
        {
            for (var i = 0; i < mesh.Positions.Count; i++)
            {
                mesh.Positions[i] = t.Transform(mesh.Positions[i]);
            }

            for (var i = 0; i < mesh.Normals.Count; i++)
            {
                mesh.Normals[i] = t.Transform(mesh.Normals[i]);
            }
        }

        /// <summary>
        /// Reverses the look direction to get the view normal. Crossing up with it gives a
        /// horizontal axis, and crossing the view normal with that gives a vertical axis. Each
        /// point is projected along the look direction onto the plane through the origin. The sizes
        /// are twice the largest distance from an axis plane through the origin. They describe a
        /// frame centered on the world origin that holds all points, not a tight box around them.
        /// </summary>
        public static void GetOrthoProjectionSize(List<Point3D> points, Vector3D cameraLook, Vector3D cameraUp,
            out double horizSize, out double vertSize)
        {
            var lookDirection = cameraLook;
            lookDirection.Negate();

            var horPlaneNormal = Vector3D.CrossProduct(cameraUp, lookDirection);
            var vertPlaneNormal = Vector3D.CrossProduct(lookDirection, horPlaneNormal);


            var plane = new Plane3D { Normal = lookDirection, Position = new Point3D(0, 0, 0) };
            var projPoints = new List<Point3D>();
            foreach (var point3D in points)
            {
                var p = plane.LineIntersection(point3D, point3D + cameraLook);
                projPoints.Add(p.Value);
            }

            horizSize = GetMaxDistanceToPlane(projPoints, horPlaneNormal, new Point3D(0, 0, 0)) * 2;
            vertSize = GetMaxDistanceToPlane(projPoints, vertPlaneNormal, new Point3D(0, 0, 0)) * 2;
        }

        /// <summary>
        /// Finds the foot of each point along the normal and uses the length to it, so points on
        /// either side count as positive distances. An empty list gives 0.
        /// </summary>
        static double GetMaxDistanceToPlane(List<Point3D> points, Vector3D planeNormal, Point3D planePos)
        {
            var plane = new Plane3D { Normal = planeNormal, Position = planePos };

            var maxDist = 0.0;
            foreach (var point3D in points)
            {
                var p = plane.LineIntersection(point3D, point3D + planeNormal);
                var dist = (point3D - p.Value).Length;
                if (dist > maxDist)
                    maxDist = dist;
            }

            return maxDist;
        }

        /// <summary>
        /// Return the distance between the point p and the line composed
        /// of line1 and line2
        /// </summary>
        public static double GetDistanceFromPointToLine(Point3D p, Point3D line1, Point3D line2)
        {
            var lineDist = line2 - line1;
            return Vector3D.CrossProduct(p - line1, lineDist).Length / lineDist.Length;
        }

        /// <summary>
        /// The first four points walk around the face at r.Z and the last four repeat that walk at
        /// r.Z + SizeZ, so vertex i and vertex i + 4 are joined by a vertical edge.
        /// </summary>
        public static List<Point3D> GetVertices(this Rect3D r)
        {
            var p1 = new Point3D(r.X, r.Y, r.Z);
            var p2 = new Point3D(r.X + r.SizeX, r.Y, r.Z);
            var p3 = new Point3D(r.X + r.SizeX, r.Y + r.SizeY, r.Z);
            var p4 = new Point3D(r.X, r.Y + r.SizeY, r.Z);

            var p5 = new Point3D(r.X, r.Y, r.Z + r.SizeZ);
            var p6 = new Point3D(r.X + r.SizeX, r.Y, r.Z + r.SizeZ);
            var p7 = new Point3D(r.X + r.SizeX, r.Y + r.SizeY, r.Z + r.SizeZ);
            var p8 = new Point3D(r.X, r.Y + r.SizeY, r.Z + r.SizeZ);

            return new List<Point3D> { p1, p2, p3, p4, p5, p6, p7, p8 };
        }

        public static List<Point3D> GetTextInsertionPoints(this Visual3D visual, Transform3D transform)
        {
            var points = new List<Point3D>();
            GetTextInsertionPoints(visual, transform, points);
            return points;
        }

        /// <summary>
        /// Depth-first. Each level combines the visual's own Transform with the transform built so
        /// far, so positions come out in the space of the transform given at the top. A text visual
        /// contributes one point and its children are not visited. A group visual uses only the
        /// first item's position, and an empty or null Items falls through to the child scan.
        /// </summary>
        static void GetTextInsertionPoints(Visual3D visual, Transform3D transform, List<Point3D> points)
        {
            var t = Transform3DHelper.CombineTransform(visual.Transform, transform);

            Point3D? textInsertionPoint = null;

            var billboardTextVisual = visual as BillboardTextVisual3D;
            if (billboardTextVisual != null)
            {
                textInsertionPoint = billboardTextVisual.Position;
            }

            var billboardTextGroupVisual = visual as BillboardTextGroupVisual3D;
            if (billboardTextGroupVisual != null && billboardTextGroupVisual.Items != null && billboardTextGroupVisual.Items.Count > 0)
            {
                var item = billboardTextGroupVisual.Items[0];
                textInsertionPoint = item.Position;
            }

            if (textInsertionPoint != null)
            {
                points.Add(t.Transform(textInsertionPoint.Value));
            }
            else
            {
                var children = GetChildren(visual);
                foreach (var child in children)
                {
                    GetTextInsertionPoints(child, t, points);
                }
            }
        }

        /// <summary>
        /// Scales each size about the box center, so the center stays fixed: X=0 and SizeX=10
        /// scaled by 2 give SizeX=20 and X=-5, and the center stays at 5.
        /// </summary>
        public static Rect3D Scale(this Rect3D rect, double scaleX, double scaleY, double scaleZ)
        {
            var result = new Rect3D();
            result.SizeX = rect.SizeX * scaleX;
            result.SizeY = rect.SizeY * scaleY;
            result.SizeZ = rect.SizeZ * scaleZ;

            result.X = rect.X - (result.SizeX - rect.SizeX) / 2;
            result.Y = rect.Y - (result.SizeY - rect.SizeY) / 2;
            result.Z = rect.Z - (result.SizeZ - rect.SizeZ) / 2;

            return result;
        }

        /// <summary>
        /// ModelVisual3D exposes its model as Content. Any other Visual3D is read through the
        /// cached non-public property, and a value that is not a Model3D gives null.
        /// </summary>
        static Model3D GetModel(Visual3D visual)
        {
            Model3D model;
            var modelVisual = visual as ModelVisual3D;
            if (modelVisual != null)
            {
                model = modelVisual.Content;
            }
            else
            {
                model = Visual3DModelPropertyInfo.GetValue(visual, null) as Model3D;
            }

            return model;
        }

        /// <summary>
        /// Lazily yields only the Visual3D children. Other child kinds that VisualTreeHelper
        /// reports are skipped without stopping the scan.
        /// </summary>
        static IEnumerable<Visual3D> GetChildren(Visual3D parent)
        {
            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                if (VisualTreeHelper.GetChild(parent, i) is Visual3D child)
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// Multiplies each color channel by darkCoef, rounds, and keeps alpha unchanged:
        /// (200,100,50) at 0.5 gives (100,50,25).
        /// </summary>
        public static Color GetDarkerColor(Color c, double darkCoef)
        {
            return Color.FromArgb(c.A, (byte)Math.Round(c.R * darkCoef), (byte)Math.Round(c.G * darkCoef), (byte)Math.Round(c.B * darkCoef));
        }

        /// <summary>
        /// Dimensional values are formatted through the shared DimPreferences, other values use
        /// ToString, and null gives an empty string.
        /// </summary>
        public static string ValueToString(object value, IPropertyMetadata propertyMetadata = null)
        {
            var strValue = "";
            if (value is IDimValue dimValue)
            {
                strValue = dimValue.ToString(null, DimPreferences, false);
            }
            else if (value != null)
            {
                strValue = value.ToString();
            }

            return strValue;
        }

        /// <summary>
        /// Seeds a new Random from the first run of decimal digits in a freshly generated GUID
        /// string. As with Random.Next, the result is at least min and below max.
        /// </summary>
        public static int GenerateRandom(int min, int max)
        {
            var intRegex = new Regex(@"\d+");
            var matched = intRegex.Match(Guid.NewGuid().ToString()).Value;
            var random = new Random(Convert.ToInt32(matched)).Next(min, max);
            return random;
        }

        /// <summary>
        /// The culture is fixed at en-us and the text alignment is centered. The typeface uses the
        /// normal style and stretch, with only the weight switching for bold.
        /// </summary>
        public static FormattedText CreateText(string str, double size, Color color, bool bold = false, string fontName = "Arial")
        {
            var text = new FormattedText(str,
                new System.Globalization.CultureInfo("en-us"),
                FlowDirection.LeftToRight,
                new Typeface(new FontFamily(fontName), FontStyles.Normal, bold ? FontWeights.Bold : FontWeights.Normal, FontStretches.Normal),
                size, new SolidColorBrush(color))
            {
                TextAlignment = TextAlignment.Center
            };
            return text;
        }

        /// <summary>
        /// Scans every branch, section and section stack entry in order and returns the first
        /// branch with a matching LayerStackId, or null. A null substackId matches entries whose
        /// LayerStackId is also null.
        /// </summary>
        public static IBranch GetBranchForSubstack(IStackup stackup, Guid? substackId)
        {
            foreach (var branch in stackup.Branches)
            {
                var sections = branch.BranchSections;
                foreach (var section in sections)
                {
                    var substacks = section.Stacks;
                    foreach (var st in substacks)
                    {
                        if (st.LayerStackId == substackId)
                        {
                            return branch;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Lazy. A section is yielded once for each matching stack entry it holds, so repeated
        /// entries repeat the section, and sections from several branches can appear.
        /// </summary>
        public static IEnumerable<IBranchSection> GetBranchSectionsForSubstack(this IStackup stackup, Guid? substackId)
        {
            foreach (var branch in stackup.Branches)
            {
                var sections = branch.BranchSections;
                foreach (var section in sections)
                {
                    var substacks = section.Stacks;
                    foreach (var st in substacks)
                    {
                        if (st.LayerStackId == substackId)
                        {
                            yield return section;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves every stack entry through GetSubstackById, skipping ids that are not found in
        /// stackup.Stacks. Stacks come out in branch and section order, with repeats removed
        /// through the stack type's equality.
        /// </summary>
        public static IEnumerable<ILayerStack> GetSubstacksOrderedByBranchSections(IStackup stackup)
        {
            var stacks = new List<ILayerStack>();
            foreach (var branch in stackup.Branches)
            {
                var sections = branch.BranchSections;
                foreach (var section in sections)
                {
                    var substacks = section.Stacks;
                    foreach (var st in substacks)
                    {
                        var sub = GetSubstackById(stackup, st.LayerStackId);
                        if (sub != null)
                        {
                            stacks.Add(sub);
                        }
                    }
                }
            }

            return stacks.Distinct();
        }

        /// <summary>
        /// Uses the same scan as GetBranchForSubstack but returns the matching section stack entry
        /// instead of its branch.
        /// </summary>
        public static IBranchSectionStack GetBranchSubstackForSubstack(IStackup stackup, Guid? substackId)
        {
            foreach (var branch in stackup.Branches)
            {
                var sections = branch.BranchSections;
                foreach (var section in sections)
                {
                    var substacks = section.Stacks;
                    foreach (var st in substacks)
                    {
                        if (st.LayerStackId == substackId)
                        {
                            return st;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Lazy. An unknown section yields nothing. Each entry's LayerStackId is read with .Value,
        /// so entries are expected to carry an id. Ids missing from stackup.Stacks are skipped.
        /// </summary>
        public static IEnumerable<ILayerStack> GetBranchSectionLayerStacks(this IStackup stackup, BranchSectionId? branchSectionId)
        {
            var section = GetBranchSectionById(stackup, branchSectionId);
            if (section == null)
                yield break;

            foreach (var layerstack in section.Stacks)
            {
                var stack = stackup.Stacks.Dictionary.GetOrDefault(layerstack.LayerStackId.Value, null);
                if (stack != null)
                    yield return stack;
            }
        }

        /// <summary>
        /// branchSectionId must have a value, since it is dereferenced directly. The lookup goes by
        /// BranchId for the branch and then by Id for the section, and a miss at either step
        /// returns null.
        /// </summary>
        public static IBranchSection GetBranchSectionById(this IStackup stackup, BranchSectionId? branchSectionId)
        {
            var branch = stackup.Branches.Dictionary.GetOrDefault(branchSectionId.Value.BranchId, null);
            if (branch == null)
                return null;
            return branch.BranchSections.Dictionary.GetOrDefault(branchSectionId.Value.Id, null);
        }

        /// <summary>
        /// A null id returns null without a lookup; otherwise an unknown id returns null through
        /// GetOrDefault.
        /// </summary>
        public static ILayerStack GetSubstackById(this IStackup stackup, Guid? id)
        {
            if (id == null)
                return null;
            else
                return stackup.Stacks.Dictionary.GetOrDefault(id.Value, null);
        }
    }
}
