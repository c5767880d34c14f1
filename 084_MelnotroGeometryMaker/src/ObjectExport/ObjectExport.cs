/*
 * Wraps drawing data as export operation objects that expose plain getters through the IGeometry
 * interfaces. GraphicOperation stores the operation type and converts a non-null pen or brush into
 * ExportPenInfo or ExportBrushInfo at construction; each subclass adds the data for one operation
 * kind, and GeometryOperationList exposes a list of them by index. The clip and transform push and
 * pop operations carry no pen or brush.
 */
using System.Collections.Generic;
using System.Windows;
using RT_GeometryMaker;
using System.Drawing;
using System.Linq;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Color = System.Windows.Media.Color;

namespace Melnotro.GeometryMaker.ObjectExport
{
    /// <summary>
    /// Clones the image at construction, so the caller's image can be disposed on its own;
    /// SaveToFile writes the clone as PNG and then disposes it.
    /// </summary>
    public class ExportImageOperation : GraphicOperation, IGeometryOperationImage
    {
        private Image image;
        private RectangleD source;
        private RectangleD dest;
        private double alpha;

        public ExportImageOperation(Image image, RectangleD source, RectangleD dest, double alpha) : 
            base(TGeometryOperationType.gotImage, null, null)
        {
            this
                .image = (Image)image.Clone();
            this
                .source = source;
            this
                .dest = dest;
            this
                .alpha = alpha;
        }

        public double GetDestX1() => 
            dest.X1;

        public double GetDestY1() => 
            dest.Y1;

        public double GetDestX2() => 
            dest.X2;

        public double GetDestY2() => 
            dest.Y2;

        public double GetSourceX1() => 
            source.X1;

        public double GetSourceY1() => 
            source.Y1;

        public double GetSourceX2() => 
            source.X2;

        public double GetSourceY2() => 
            source.Y2;

        public double GetAlpha() => 
            alpha;

        public void SaveToFile(string filename)
        {
            // After the first call image is null, so later calls write nothing and do not throw.
            image?.Save(filename, ImageFormat.Png);
            image?.Dispose();
            image = null;
        }
    }

    public class ExportLinesOperation : GraphicOperation, IGeometryOperationLines
    {
        /// <summary>
        /// Keeps the caller's array by reference, so later changes to it show through the getters.
        /// </summary>
        private System.Windows.Point[] points;

        /// <summary>
        /// The pen goes to the base, which snapshots it into an ExportPenInfo.
        /// </summary>
        public ExportLinesOperation(System.Windows.Point[] points, PenInfo pen) : 
            base(TGeometryOperationType.gotLines, null, pen)
        {
            this.points = points;
        }

        /// <summary>
        /// Indexes are not checked here; one outside the array throws IndexOutOfRangeException.
        /// </summary>
        public double GetX(int index) => 
            points[index].X;

        public double GetY(int index) => 
            points[index].Y;

        public int GetCount() => 
            points.Length;
    }

    /// <summary>
    /// Snapshot of a PenInfo taken at construction: color as an ARGB int, mapped dash style and
    /// line join, both widths and a double copy of the dash pattern, so later changes to the source
    /// pen are not reflected.
    /// </summary>
    public class ExportPenInfo : IGeometryPenInfo
    {
        private int color;
        private TPenDashStyle style;
        private TPenLineJoin lineJoin;
        private double minWidth;
        private double width;
        private double[] dashPattern;

        public ExportPenInfo(PenInfo pen)
        {
            this.color = pen.Color.ToArgb();
            this.SetDashStyle(pen);
            this.SetLineJoin(pen);
            this.minWidth = pen.MinWidth;
            // The export width is the pen's transformed width, not a zoomed width.
            this.width = pen.TransformedWidth;
            double[] dashPattern;
            float[] source = pen.DashPattern;
            if (source != null)
            {
                // Each float is widened to double in a new array; a null pattern stays null, which
                // GetDashCount reports as zero dashes.
                dashPattern = source.Select<float, double>(value => value).ToArray<double>();
            }
            else
            {
                dashPattern = null;
            }
            this.dashPattern = dashPattern;
        }

        private void SetDashStyle(PenInfo pen)
        {
            switch (pen.DashStyle)
            {
                case DashStyleInfo.Custom:
                    this.style = TPenDashStyle.pdsCustom;
                    break;

                case DashStyleInfo.Dash:
                    this.style = TPenDashStyle.pdsDash;
                    break;

                case DashStyleInfo.DashDot:
                    this.style = TPenDashStyle.pdsDashDot;
                    break;

                case DashStyleInfo.DashDotDot:
                    this.style = TPenDashStyle.pdsDashDotDot;
                    break;

                case DashStyleInfo.Dot:
                    this.style = TPenDashStyle.pdsDot;
                    break;

                // Any other value maps to pdsSolid.
                default:
                    this.style = TPenDashStyle.pdsSolid;
                    break;
            }
        }

        private void SetLineJoin(PenInfo pen)
        {
            SharpDX.Direct2D1.LineJoin lineJoin = pen.LineJoin;
            if (lineJoin == SharpDX.Direct2D1.LineJoin.Miter)
            {
                this.lineJoin = TPenLineJoin.pljMiter;
            }
            else if (lineJoin == SharpDX.Direct2D1.LineJoin.Bevel)
            {
                this.lineJoin = TPenLineJoin.pljBevel;
            }
            else
            {
                // Every join other than Miter and Bevel, such as Round or MiterOrBevel, becomes
                // pljRound.
                this.lineJoin = TPenLineJoin.pljRound;
            }
        }

        public int GetDashCount() => 
            this.dashPattern?.Length ?? 0;

        public double GetDashValue(int argIndex)
        {
            if (this.dashPattern == null)
            {
                return 0.0;
            }
            // Out-of-range indexes, negative or too large, return 0 instead of throwing; with a
            // pattern of length 2, index 2 returns 0.
            return ((argIndex >= 0) ? ((argIndex < this.dashPattern.Length) ? this.dashPattern[argIndex] : 0.0) : 0.0);
        }

        public int GetColor() => 
            this.color;

        public TPenDashStyle GetDashStyle() => 
            this.style;

        public TPenLineJoin GetLineJoin() => 
            this.lineJoin;

        public double GetMinWidth() => 
            this.minWidth;

        public double GetWidth() => 
            this.width;
    }

    public class ExportPolygonsOperation : GraphicOperation, IGeometryOperationPolygons
    {
        private List<ExportLinesOperation> linesList = new List<ExportLinesOperation>();

        public ExportPolygonsOperation(System.Windows.Point[][] points, PenInfo pen, BrushInfo brush) : 
            base(TGeometryOperationType.gotPolygons, brush, pen)
        {
            // One lines operation per outer array entry, each built with the same pen, so every
            // ring carries its own ExportPenInfo; the inner point arrays are kept by reference.
            for (int i = 0; i < points.Length; i++)
            {
                this.linesList.Add(new ExportLinesOperation(points[i], pen));
            }
        }

        public int GetCount() => 
            this.linesList.Count;

        public IGeometryOperationLines GetLines(int index) => 
            this.linesList[index];
    }

    public class ExportPopClipOperation : GraphicOperation, IGeometryOperationPopClip
    {
        public ExportPopClipOperation() : base(TGeometryOperationType.gotPopClip, null, null)
        {
        }
    }

    public class ExportPopTransformOperation : GraphicOperation, IGeometryOperationPopTransform
    {
        public ExportPopTransformOperation() : base(TGeometryOperationType.gotPopTransform, null, null)
        {
        }
    }

    public class ExportPushClipOperation : GraphicOperation, IGeometryOperationPushClip
    {
        private double x1;
        private double y1;
        private double x2;
        private double y2;

        /// <summary>
        /// The four coordinates are stored as given; nothing enforces x1 below x2 or y1 below y2.
        /// </summary>
        public ExportPushClipOperation(double x1, double y1, double x2, double y2) : base(TGeometryOperationType.gotPushClip, null, null)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
        }

        public double GetX1() => 
            this.x1;

        public double GetX2() => 
            this.x2;

        public double GetY1() => 
            this.y1;

        public double GetY2() => 
            this.y2;
    }

    /// <summary>
    /// The six matrix values are stored and returned exactly as passed, with no check that the
    /// matrix is invertible.
    /// </summary>
    public class ExportPushTransformOperation : GraphicOperation, IGeometryOperationPushTransform
    {
        private double m11;
        private double m12;
        private double m21;
        private double m22;
        private double m31;
        private double m32;

        public ExportPushTransformOperation(double m11, double m12, double m21, double m22, double m31, double m32) : base(TGeometryOperationType.gotPushTransform, null, null)
        {
            this.m11 = m11;
            this.m12 = m12;
            this.m21 = m21;
            this.m22 = m22;
            this.m31 = m31;
            this.m32 = m32;
        }

        public double GetM11() => 
            this.m11;

        public double GetM12() => 
            this.m12;

        public double GetM21() => 
            this.m21;

        public double GetM22() => 
            this.m22;

        public double GetM31() => 
            this.m31;

        public double GetM32() => 
            this.m32;
    }

    public class ExportRoundedRectangleOperation : GraphicOperation, IGeometryOperationRoundedRectangle
    {
        private double x1;
        private double y1;
        private double x2;
        private double y2;
        private double cornerXRadius;
        private double cornerYRadius;

        /// <summary>
        /// Corner radii are kept separately for x and y, alongside the two corner points, without
        /// validation.
        /// </summary>
        public ExportRoundedRectangleOperation(PenInfo pen, BrushInfo brush, double x1, double y1, double x2, double y2, double cornerXRadius, double cornerYRadius) : 
            base(TGeometryOperationType.gotRoundedRectangle, brush, pen)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
            this.cornerXRadius = cornerXRadius;
            this.cornerYRadius = cornerYRadius;
        }

        public double GetCornerXRadius() => 
            this.cornerXRadius;

        public double GetCornerYRadius() => 
            this.cornerYRadius;

        public double GetX1() => 
            this.x1;

        public double GetX2() => 
            this.x2;

        public double GetY1() => 
            this.y1;

        public double GetY2() => 
            this.y2;
    }

    public class ExportStringOperation : GraphicOperation, IGeometryOperationString
    {
        private string text;
        private double x;
        private double y;
        private ExportFontInfo font;

        /// <summary>
        /// Only a brush goes to the base, so GetPen returns null for text; the font is converted to
        /// ExportFontInfo at construction.
        /// </summary>
        public ExportStringOperation(string text, FontInfo font, BrushInfo brush, double x, double y) : 
            base(TGeometryOperationType.gotString, brush, null)
        {
            this.text = text;
            this.y = y;
            this.font = new ExportFontInfo(font);
            this.x = x;
        }

        public IGeometryFontInfo GetFont() => 
            this.font;

        public double GetX() => 
            this.x;

        public double GetY() => 
            this.y;

        public string GetText() => 
            this.text;
    }

    internal class GeometryOperationList : IGeometryOperationList
    {
        private List<GraphicOperation> operations;

        /// <summary>
        /// Holds the caller's list rather than a copy, so GetCount and GetItem see later additions.
        /// </summary>
        public GeometryOperationList(List<GraphicOperation> operations)
        {
            this.operations = operations;
        }

        public int GetCount() => 
            this.operations.Count;

        /// <summary>
        /// List indexing throws ArgumentOutOfRangeException for an index outside 0 to GetCount() -
        /// 1.
        /// </summary>
        public IGeometryOperation GetItem(int index) => 
            this.operations[index];
    }

    public class GraphicOperation : IGeometryOperation
    {
        private TGeometryOperationType operation;
        private ExportBrushInfo brush;
        private ExportPenInfo pen;

        /// <summary>
        /// A null brush or pen leaves the matching field null, so GetBrush or GetPen then returns
        /// null.
        /// </summary>
        public GraphicOperation(TGeometryOperationType operation, BrushInfo brush, PenInfo pen)
        {
            this.operation = operation;
            if (brush != null)
            {
                this.brush = new ExportBrushInfo(brush);
            }
            if (pen != null)
            {
                this.pen = new ExportPenInfo(pen);
            }
        }

        public IGeometryBrushInfo GetBrush() => 
            this.brush;

        public TGeometryOperationType GetOperationType() => 
            this.operation;

        public IGeometryPenInfo GetPen() => 
            this.pen;
    }
}
