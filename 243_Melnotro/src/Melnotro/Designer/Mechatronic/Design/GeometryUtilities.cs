/*
 * Holds 2D geometry helpers and a splitter that cuts a board outline into regions through a native
 * library. GeometryUtilitiesWin gives orientation and line-intersection tests on WPF points, and
 * Extenstions converts between BoardPoint and the library's TPoint2D. ShapeSplitter loads
 * PolyShapeUtils.dll once, creates a fresh splitter object for each call, feeds it the board's
 * split lines and outline, runs it and converts the resulting edges back into ComplexShape values.
 * SplitContour also identifies named regions and maps each board region to its shape, while
 * SplitContourToShapes returns every piece without names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.Mechatronic.Core.Design;
using Melnotro.Designer.Mechatronic.Contracts;
using RT_PolyShapeUtils_Interfaces;

namespace Melnotro.Designer.Mechatronic.Design
{
    public static class GeometryUtilitiesWin
    {
        /// <summary>
        /// Sign of the cross product of p1→p2 and p1→p3: (0,0),(1,0),(0,1) gives 1, the opposite
        /// turn gives -1, and exactly collinear points give 0, with no tolerance.
        /// </summary>
        public static int GetDirectionByThreePoints(Point p1, Point p2, Point p3)
        {
            double direction = (p2.X - p1.X) * (p3.Y - p1.Y) - (p3.X - p1.X) * (p2.Y - p1.Y);
            if (direction == 0.0) return 0;
            return direction > 0.0 ? 1 : -1;
        }
        
        /// <summary>
        /// Treats both segments as infinite lines a·x + b·y = c and solves them by Cramer's rule,
        /// so the point may lie outside the segments: (0,0)-(2,2) with (0,2)-(2,0) gives delta -8
        /// and the point (1,1).
        /// </summary>
        public static bool IntersectionPoint(Point firstLineStartPoint, Point firstLineEndPoint, Point secondLineStartPoint, Point secondLineEndPoint, out double x, out double y)
        {
            double a1 = firstLineEndPoint.Y - firstLineStartPoint.Y;
            double b1 = firstLineStartPoint.X - firstLineEndPoint.X;
            double c1 = a1 * firstLineStartPoint.X + b1 * firstLineStartPoint.Y;

            double a2 = secondLineEndPoint.Y - secondLineStartPoint.Y;
            double b2 = secondLineStartPoint.X - secondLineEndPoint.X;
            double c2 = a2 * secondLineStartPoint.X + b2 * secondLineStartPoint.Y;

            double delta = a1 * b2 - a2 * b1;
            x = y = 0;

            // Double.Epsilon is the smallest positive double, so only exactly parallel lines
            // return false, with x and y left at 0.
            if (Math.Abs(delta) < Double.Epsilon) return false;

            x = (b2 * c1 - b1 * c2) / delta;
            y = (a1 * c2 - a2 * c1) / delta;
            return true;
        }
    }

    public static class Extenstions
    {
        public static TPoint2D ToTPoint2D(this BoardPoint pnt)
        {
            return new TPoint2D { X = pnt.X, Y = pnt.Y };
        }

        public static BoardPoint ToBoardPoint(this TPoint2D pnt)
        {
            // The cast truncates toward zero: 2.7 becomes 2 and -2.7 becomes -2.
            return new BoardPoint { X = (int)pnt.X, Y = (int)pnt.Y };
        }
    }

    public class ShapeSplitter
    {
        /// <summary>
        /// Native factory, resolved on the first CreateSplitter call and reused for the life of the
        /// process.
        /// </summary>
        private static CreateRegionShapeSplitterInvoker createSplitter;

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string lplibfileName);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hmodule, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string lpprocName);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr module);

        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal delegate int CreateRegionShapeSplitterInvoker(out IntPtr ptr);

        private static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI; unescaping its path and taking the folder lets the
                // native DLL be loaded from beside this assembly.
                var codeBase = typeof(ShapeSplitter).Assembly.CodeBase;
                var uri = new UriBuilder(codeBase);
                var path = System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
                return path;
            }
        }

        /// <summary>
        /// Throws if the DLL or its factory function cannot be found. Each call returns a new
        /// splitter from the native factory, wrapped as a COM object; the 'as' cast gives null if
        /// that object lacks IRegionShapeSplitter.
        /// </summary>
        private static IRegionShapeSplitter CreateSplitter()
        {
            if (createSplitter == null)
            {
                var lib = LoadLibrary(System.IO.Path.Combine(AssemblyDirectory, "PolyShapeUtils.dll"));
                if (lib == IntPtr.Zero) throw new Exception("Not able to load PolyShapeUtils.dll");
                var address = GetProcAddress(lib, "CreateRegionShapeSplitter");
                if (address == IntPtr.Zero) throw new Exception("Unable to find CreateRegionShapeSplitter function");
                createSplitter = (CreateRegionShapeSplitterInvoker)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(address, typeof(CreateRegionShapeSplitterInvoker));
            }

            IntPtr dllPtr;
            createSplitter(out dllPtr);
            return System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(dllPtr) as IRegionShapeSplitter;
        }

        /// <summary>
        /// Adds one line edge per consecutive point pair, so a polyline of n points gives n-1
        /// edges, and one arc edge per arc; other shape types add nothing.
        /// </summary>
        private static void InitializeByComplexShape(IShape shapeToInitialze, ComplexShape complexShape)
        {
            foreach (var geometricShape in complexShape.Shapes)
            {
                if (geometricShape.ShapeType == GeometricShapeType.Polyline)
                {
                    var polylineShape = geometricShape as PolylineShape;

                    for (var i = 1; i < polylineShape.Points.Length; i++)
                    {
                        var line = shapeToInitialze.CreateEdge(TShapeEdgeType.etLine) as IShapeLineEdge;
                        line.SetStartPoint(polylineShape.Points[i - 1].ToTPoint2D());
                        line.SetEndPoint(polylineShape.Points[i].ToTPoint2D());
                        shapeToInitialze.AddEdge(line);
                    }
                    
                }

                if (geometricShape.ShapeType == GeometricShapeType.Arc)
                {
                    var arcShape = geometricShape as ArcShape;
                    var arc = shapeToInitialze.CreateEdge(TShapeEdgeType.etArc) as IShapeArcEdge;
                    arc.SetCenter(arcShape.Center.ToTPoint2D());
                    arc.SetStartPoint(arcShape.StartPoint.ToTPoint2D());
                    arc.SetEndPoint(arcShape.EndPoint.ToTPoint2D());
                    arc.SetIsClockWise(arcShape.Clockwise);
                    shapeToInitialze.AddEdge(arc);
                }
            }
        }

        /// <summary>
        /// Line edges come back as separate two-point polylines, and arcs are rebuilt from
        /// truncated start, end and center points plus radius and direction; other edge types are
        /// dropped.
        /// </summary>
        private static ComplexShape ToComplexShape(IShape shape)
        {
            var list = new List<GeometricShape>();
            for (var i = 0; i < shape.GetEdgeCount(); i++)
            {
                var edge = shape.GetEdge(i);

                if (edge.GetEdgeType() == TShapeEdgeType.etArc)
                {
                    var arc = (IShapeArcEdge)edge;

                    var startPoint = arc.GetStartPoint().ToBoardPoint();
                    var endPoint = arc.GetEndPoint().ToBoardPoint();
                    var center = arc.GetCenter().ToBoardPoint();
                    var clockwise = arc.GetIsClockWise();

                    // DoubleArc needs a large-arc flag, which is derived here from the points and
                    // the direction.
                    var large = ArcUtils.GetIsLargeArc(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, center.X, center.Y, clockwise);
                    var doubleArc = new DoubleArc(startPoint, endPoint, arc.GetRadius(), large, clockwise);
                    var melnotroArc = doubleArc.ToArcShape();
                    list.Add(melnotroArc);
                }
                else if (edge.GetEdgeType() == TShapeEdgeType.etLine)
                {
                    var line = (IShapeLineEdge)edge;

                    list.Add(new PolylineShape
                    {
                        Points = new []{line.GetStartPoint().ToBoardPoint(), line.GetEndPoint().ToBoardPoint()},
                    });
                }
            }

            return new ComplexShape
                       {
                           Shapes = list.ToArray(),
                       };
        }

        /// <summary>
        /// Order matters: split lines and the source shape go in first, then regions are identified
        /// by an inner point before Execute. Every exception inside the try, including the
        /// locked-region check and a duplicate result name from Dictionary.Add, is rethrown wrapped
        /// in the failed-to-split message.
        /// </summary>
        public static Dictionary<BoardRegion, ComplexShape> SplitContour(IDesignData board)
        {
            var resultShapeDictionary = new Dictionary<string, ComplexShape>();

            try
            {
                var splitter = CreateSplitter();

                foreach (var splitLine in board.BoardSplitLines)
                {
                    splitter.AddSplitLine(splitLine.StartPoint.ToTPoint2D(), splitLine.EndPoint.ToTPoint2D());
                }

                var shapeToSplit = splitter.CreateEmptyShape();

                InitializeByComplexShape(shapeToSplit, board.BoardOutline);

                splitter.SetSourceShape(shapeToSplit);

                // Exactly one region must be locked in 3D; zero locked regions and two locked
                // regions both fail.
                if (board.BoardRegions.Values.Count(r => r.IsLocked3d) != 1)
                {
                    throw new InformationMessageException(Properties.LocalizedStrings.Message3dLockedRegionNoDefined);
                }

                foreach (var region in board.BoardRegions)
                {
                    // Each region is marked by an inner point, its name and its locked flag; that
                    // name is what the result pieces are matched against below.
                    splitter.IdentifyShape(region.Value.InternalPoint.ToTPoint2D(), region.Value.Name, region.Value.IsLocked3d);
                }

                splitter.Execute();

                for (var i = 0; i < splitter.GetResultFlatListShapeCount(); i++)
                {
                    var shape = splitter.GetResultFlatListShape(i);

                    var complexShape = ToComplexShape(shape);

                    var name = shape.GetName();
                    // Unnamed pieces are skipped, so only pieces matched to a region name reach
                    // the lookup below.
                    if (!string.IsNullOrEmpty(name))
                    {
                        resultShapeDictionary.Add(name, complexShape);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new InformationMessageException(string.Format(Properties.LocalizedStrings.MessageFailedToSplitRegion, ex.Message), ex);
            }

            // Regions with no matching piece are gathered, one message per line, and thrown
            // together after all are checked, so a result is returned only when every region was
            // found.
            var error = "";

            var result = new Dictionary<BoardRegion, ComplexShape>();

            foreach (var region in board.BoardRegions.Values)
            {
                ComplexShape cs;
                if (resultShapeDictionary.TryGetValue(region.Name, out cs))
                {
                    result[region] = cs;
                }
                else
                {
                    if (!string.IsNullOrEmpty(error))
                    {
                        error += Environment.NewLine;
                    }

                    error += string.Format(Properties.LocalizedStrings.MessageRegionNotRecognized, region.Name);
                }
            }

            if (!string.IsNullOrEmpty(error))
            {
                throw new InformationMessageException(error);
            }

            return result;
        }

        /// <summary>
        /// Runs the same pipeline without region identification or the locked-region check: every
        /// resulting piece is returned, named or not, in the splitter's order.
        /// </summary>
        public static List<ComplexShape> SplitContourToShapes(IDesignData board)
        {
            var result = new List<ComplexShape>();
            try
            {
                var splitter = CreateSplitter();

                foreach (var splitLine in board.BoardSplitLines)
                {
                    splitter.AddSplitLine(splitLine.StartPoint.ToTPoint2D(), splitLine.EndPoint.ToTPoint2D());
                }

                var shapeToSplit = splitter.CreateEmptyShape();
                InitializeByComplexShape(shapeToSplit, board.BoardOutline);

                splitter.SetSourceShape(shapeToSplit);

                splitter.Execute();

                for (var i = 0; i < splitter.GetResultFlatListShapeCount(); i++)
                {
                    var shape = splitter.GetResultFlatListShape(i);

                    var complexShape = ToComplexShape(shape);
                    result.Add(complexShape);
                }
            }
            catch (Exception ex)
            {
                throw new InformationMessageException(string.Format(Properties.LocalizedStrings.MessageFailedToSplitRegion, ex.Message), ex);
            }

            return result;
        }
    }
}
