/*
 * Splits the board outline along the board's split lines using a native splitter from
 * PolyShapeUtils.dll, which is loaded from this assembly's folder. CreateSplitter loads the
 * library and caches the factory delegate on first use, and each call then returns a new COM
 * splitter. Both split methods add the split lines, build and set a source shape from the outline,
 * run Execute, and convert every result shape back into a ComplexShape. SplitContour also tags
 * regions by inner points and matches results to regions by name. Errors raised during splitting
 * are rethrown as InformationMessageException with the localized failure text.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using RT_PolyShapeUtils_Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Linq;
using System.Runtime;

namespace Melnotro.Designer.Mechatronic.Design
{
    public class ShapeSplitter
    {
        /// <summary>
        /// Set by the first CreateSplitter call so the library load and export lookup happen once;
        /// later calls reuse it.
        /// </summary>
        private static CreateRegionShapeSplitterInvoker createSplitter;

        #region dll functions
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lplibfileName);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hmodule, [MarshalAs(UnmanagedType.LPStr)] string lpprocName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr module);
        #endregion
        private static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a URI, so it is parsed and unescaped (for example %20 back to a
                // space) before the directory is taken.
                UriBuilder uri = new UriBuilder(typeof(ShapeSplitter).Assembly.CodeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        private static IRegionShapeSplitter CreateSplitter()
        {
            if (createSplitter == null)
            {
                // The DLL is loaded by full path, so it must sit next to this assembly.
                IntPtr hModule = LoadLibrary(Path.Combine(AssemblyDirectory, "PolyShapeUtils.dll"));
                if (hModule == IntPtr.Zero)
                {
                    throw new Exception("Not able to load PolyShapeUtils.dll");
                }

                IntPtr address = GetProcAddress(hModule, "CreateRegionShapeSplitter");
                if (address == IntPtr.Zero)
                {
                    throw new Exception("Unable to find CreateRegionShapeSplitter function");
                }

                // Turns the exported function address into a callable delegate of the Cdecl
                // signature below.
                createSplitter = (CreateRegionShapeSplitterInvoker)Marshal.GetDelegateForFunctionPointer(address, typeof(CreateRegionShapeSplitterInvoker));
            }

            // Each call produces a fresh native object as an IUnknown pointer, which
            // GetObjectForIUnknown wraps for managed use.
            createSplitter.Invoke(out IntPtr handle);
            var obj = Marshal.GetObjectForIUnknown(handle);

            // The as cast yields null if the object lacks the interface, and the callers' first
            // use of it then throws inside their try.
            return obj as IRegionShapeSplitter;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int CreateRegionShapeSplitterInvoker(out IntPtr ptr);

        /// <summary>
        /// Copies an outline into the native shape. A polyline of n points becomes n − 1 line edges
        /// between neighbouring points, and each arc becomes one arc edge. Any other shape type
        /// adds nothing.
        /// </summary>
        private static void InitializeByComplexShape(IShape shapeToInitialze, ComplexShape complexShape)
        {
            foreach (var shape in complexShape.Shapes)
            {
                if (shape.ShapeType == GeometricShapeType.Polyline)
                {
                    var polylineShape = shape as PolylineShape;

                    // Points A, B, C give edges A–B and B–C; no closing edge is added unless the
                    // last point repeats the first.
                    for (int index = 1; index < polylineShape.Points.Length; ++index)
                    {
                        var edge = shapeToInitialze.CreateEdge(TShapeEdgeType.etLine) as IShapeLineEdge;
                        edge.SetStartPoint(polylineShape.Points[index - 1].ToTPoint2D());
                        edge.SetEndPoint(polylineShape.Points[index].ToTPoint2D());

                        shapeToInitialze.AddEdge(edge);
                    }
                }
                else if (shape.ShapeType == GeometricShapeType.Arc)
                {
                    var arcShape = shape as ArcShape;
                    var edge = shapeToInitialze.CreateEdge(TShapeEdgeType.etArc) as IShapeArcEdge;
                    edge.SetCenter(arcShape.Center.ToTPoint2D());
                    edge.SetStartPoint(arcShape.StartPoint.ToTPoint2D());
                    edge.SetEndPoint(arcShape.EndPoint.ToTPoint2D());
                    edge.SetIsClockWise(arcShape.Clockwise);

                    shapeToInitialze.AddEdge(edge);
                }
            }
        }

        /// <summary>
        /// Reverse conversion: each native line edge becomes a two-point PolylineShape and each arc
        /// edge an ArcShape. All points are truncated to int through ToBoardPoint.
        /// </summary>
        private static ComplexShape ToComplexShape(IShape shape)
        {
            var shapes = new List<GeometricShape>();
            for (int edgeIndex = 0; edgeIndex < shape.GetEdgeCount(); ++edgeIndex)
            {
                var edge = shape.GetEdge(edgeIndex);
                if (edge.GetEdgeType() == TShapeEdgeType.etArc)
                {
                    var arcEdge = (IShapeArcEdge)edge;
                    var startPoint = arcEdge.GetStartPoint().ToBoardPoint();
                    var endPoint = arcEdge.GetEndPoint().ToBoardPoint();
                    var center = arcEdge.GetCenter().ToBoardPoint();
                    bool clockwise = arcEdge.GetIsClockWise();

                    // DoubleArc is built from the endpoints, radius, large-arc flag and direction
                    // rather than the center, so the flag is derived here from the center and
                    // direction.
                    var isLargeArc = ArcUtils.GetIsLargeArc(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y, center.X, center.Y, clockwise);
                    var board2DArc = new DoubleArc(startPoint, endPoint, arcEdge.GetRadius(), isLargeArc, clockwise);

                    ArcShape arc = board2DArc.ToArcShape();                    
                    shapes.Add(arc);
                }
                else if (edge.GetEdgeType() == TShapeEdgeType.etLine)
                {
                    var lineEdge = (IShapeLineEdge)edge;
                    shapes.Add(new PolylineShape
                    {
                        Points = new BoardPoint[] {
                            lineEdge.GetStartPoint().ToBoardPoint(),
                            lineEdge.GetEndPoint().ToBoardPoint()
                        }
                    });
                }
            }

            return new ComplexShape { Shapes = shapes.ToArray() };
        }

        /// <summary>
        /// Returns each board region mapped to its split shape. Exactly one region must be locked
        /// in 3D, and every region's name must come back on a result shape.
        /// </summary>
        public static Dictionary<BoardRegion, ComplexShape> SplitContour(IDesignData board)
        {
            var name2Region = new Dictionary<string, ComplexShape>();

            try
            {
                var splitter = CreateSplitter();

                foreach (var splitLine in board.BoardSplitLines)
                {
                    splitter.AddSplitLine(splitLine.StartPoint.ToTPoint2D(), splitLine.EndPoint.ToTPoint2D());
                }

                var shape = splitter.CreateEmptyShape();
                InitializeByComplexShape(shape, board.BoardOutline);
                splitter.SetSourceShape(shape);

                // Zero or several locked regions both fail; because this throw sits inside the
                // try, the caller gets its message wrapped in the MessageFailedToSplitRegion text.
                var cLocked3dRegions = board.BoardRegions.Values.Count(r => r.IsLocked3d);

                if (cLocked3dRegions != 1)
                {
                    throw new InformationMessageException(Properties.LocalizedStrings.Message3dLockedRegionNoDefined);
                }

                foreach (var pair in board.BoardRegions)
                {
                    // Each region is identified by an inner point, its name and its lock flag; the
                    // result shapes are then read back by these names.
                    splitter.IdentifyShape(pair.Value.InternalPoint.ToTPoint2D(), pair.Value.Name, pair.Value.IsLocked3d);
                }

                splitter.Execute();

                for (int shapeIdx = 0; shapeIdx < splitter.GetResultFlatListShapeCount(); ++shapeIdx)
                {
                    var resultShape = splitter.GetResultFlatListShape(shapeIdx);
                    var complexShape = ToComplexShape(resultShape);
                    var name = resultShape.GetName();

                    // Result shapes with an empty name are dropped; a repeated name makes Add
                    // throw, and the catch below wraps that error.
                    if (!string.IsNullOrEmpty(name))
                    {
                        name2Region.Add(name, complexShape);
                    }
                }
            }
            catch (Exception e)
            {
                throw new InformationMessageException(string.Format(Properties.LocalizedStrings.MessageFailedToSplitRegion, e.Message), e);
            }

            // Regions with no matching shape are collected, one name per line, into a single
            // exception, so no partial map is returned and the user sees every missing region at
            // once.
            var strMsg = "";
            var regionToShape = new Dictionary<BoardRegion, ComplexShape>();
            foreach (var region in board.BoardRegions.Values)
            {
                if (name2Region.TryGetValue(region.Name, out var complexShape))
                {
                    // Keys are the BoardRegion objects, while matching is by name, so two regions
                    // with the same name would map to the same shape.
                    regionToShape[region] = complexShape;
                }
                else
                {
                    if (!string.IsNullOrEmpty(strMsg))
                    {
                        strMsg += Environment.NewLine;
                    }
                    strMsg += string.Format(Properties.LocalizedStrings.MessageRegionNotRecognized, region.Name);
                }
            }

            if (!string.IsNullOrEmpty(strMsg))
            {
                throw new InformationMessageException(strMsg);
            }

            return regionToShape;
        }


        /// <summary>
        /// Same split without region identification or the locked-region check; returns every
        /// result shape, named or not, in the splitter's result order.
        /// </summary>
        public static List<ComplexShape> SplitContourToShapes(IDesignData board)
        {
            var complexShapes = new List<ComplexShape>();

            try
            {
                var splitter = CreateSplitter();

                foreach (var splitLine in board.BoardSplitLines)
                {
                    splitter.AddSplitLine(splitLine.StartPoint.ToTPoint2D(), splitLine.EndPoint.ToTPoint2D());
                }

                var shape = splitter.CreateEmptyShape();
                InitializeByComplexShape(shape, board.BoardOutline);
                splitter.SetSourceShape(shape);                
                // Execute runs without any IdentifyShape calls, so result names are not read here.
                splitter.Execute();

                for (int shapeIdx = 0; shapeIdx < splitter.GetResultFlatListShapeCount(); ++shapeIdx)
                {
                    var resultShape = splitter.GetResultFlatListShape(shapeIdx);
                    var complexShape = ToComplexShape(resultShape);                    
                    complexShapes.Add(complexShape);
                }
            }
            catch (Exception e)
            {
                throw new InformationMessageException(string.Format(Properties.LocalizedStrings.MessageFailedToSplitRegion, e.Message), e);
            }            
            return complexShapes;
        }
    }
}
