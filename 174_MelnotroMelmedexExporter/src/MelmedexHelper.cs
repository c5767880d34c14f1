/*
 * Converts geometry, layers, materials and padstacks between the PCB editor's object model and the
 * Melmedex EDB database, in both directions. Every coordinate goes through the shared static
 * Units, DefaultPrecision, OriginX and OriginY. Export subtracts the origin and formats a string
 * with a unit suffix; import parses such strings and adds the origin back. These properties must
 * therefore be set before any conversion runs and stay unchanged between matching export and
 * import calls. On export, contours, fills, arcs, component outlines, layer types, material names
 * and padstack definitions are built from PCB objects. On import, EDB polygons, nets, layers and
 * padstack definitions are first collected into PadParamsOnLayer values and then written back onto
 * PCB primitives.
 */
using Melmedex.Ansoft.Edb.Cell;
using Melmedex.Ansoft.Edb.Cell.Primitive;
using Melmedex.Ansoft.Edb.Definition;
using Melmedex.Ansoft.Edb.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Policy;
using System.Windows;
using static Melmedex.Ansoft.Edb.Configuration.Util;
using Melmedex.Ansoft.Edb.Configuration;
using Melmedex.Ansoft.Edb.Circuit;
using Point = System.Windows.Point;

namespace Melnotro.Melmedex.Exporter
{
    internal static class MelmedexHelper
    {
        /// <summary>
        /// Holds one layer's pad as read back from a PadstackDefData. Sizes and offsets are in PCB
        /// coordinates, rotation is in degrees, and the Oval corner radius is a percentage of half
        /// the smaller side.
        /// </summary>
        struct PadParamsOnLayer
        {
            public RT_PCB.IPCB_LayerObject Layer { get; set; }
            public global::Melmedex.Ansoft.Edb.Definition.PadType PadType { get; set; }
            public global::Melmedex.Ansoft.Edb.Definition.PadGeometryType GeometryType { get; set; }
            public int ShapeSizeX { get; set; }
            public int ShapeSizeY { get; set; }
            public int OffsetX { get; set; }
            public int OffsetY { get; set; }
            public double Rotation { get; set; }
            public byte CornerRadiusPercent { get; set; }
            public global::Melmedex.Ansoft.Edb.Geometry.PolygonData PolygonData { get; set; }

            /// <summary>
            /// Compares only the shape parameters and ignores Layer and PolygonData, so the same
            /// pad on two different layers counts as equal. AllPadParamsAreSimilar relies on this
            /// when it chooses the simple pad mode.
            /// </summary>
            public override bool Equals(object obj)
            {
                PadParamsOnLayer p;
                if (obj is PadParamsOnLayer)
                {
                    p = (PadParamsOnLayer)obj;
                }
                else
                {
                    return false;
                }

                return PadType == p.PadType &&
                    GeometryType == p.GeometryType &&
                    ShapeSizeX == p.ShapeSizeX &&
                    ShapeSizeY == p.ShapeSizeY &&
                    OffsetX == p.OffsetX &&
                    OffsetY == p.OffsetY &&
                    Rotation == p.Rotation &&
                    CornerRadiusPercent == p.CornerRadiusPercent;
            }

            /// <summary>
            /// Sums the hashes of exactly the fields Equals compares, so equal values always hash
            /// alike. The sum ignores field order, which affects only how hashes spread, not
            /// whether equal values match.
            /// </summary>
            public override int GetHashCode()
            {
                return PadType.GetHashCode() +
                    GeometryType.GetHashCode() +
                    ShapeSizeX.GetHashCode() +
                    ShapeSizeY.GetHashCode() +
                    OffsetX.GetHashCode() +
                    OffsetY.GetHashCode() +
                    Rotation.GetHashCode() +
                    CornerRadiusPercent.GetHashCode();
            }

            public override string ToString()
            {
                // Shows the layer name plus the pad type, geometry and sizes, with the sizes
                // formatted by ToCoordStr in the current Units.
                return $"\"{Layer.GetState_LayerName()}\" {PadType} {GeometryType} SizeX:{ToCoordStr(ShapeSizeX)} SizeY:{ToCoordStr(ShapeSizeY)}";
            }
        }

        /// <summary>
        /// Sets the unit ToCoordStr uses for every exported length; any value other than Mils or
        /// Millimeters is written as mils.
        /// </summary>
        public static LengthUnit Units { get; set; } = LengthUnit.Mils;
        /// <summary>
        /// Sets how many fractional digits ToStringRounded uses when no positive count is passed,
        /// which covers every ToCoordStr call made without an explicit precision.
        /// </summary>
        public static int DefaultPrecision { get; set; } = 20;

        /// <summary>
        /// X координата начала локальной системы координат в плате (используется при экспорте)
        /// </summary>
        public static int OriginX { get; set; }


        /// <summary>
        /// Y координата начала локальной системы координат в плате (используется при экспорте)
        /// </summary>
        public static int OriginY { get; set; }

        #region Conversion PCB->MELMEDEX

        /// <summary>
        /// Конвертирует double с плавающей запятой в строку с заданным числом значащих цифр после запятой (округление)
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToStringRounded(this double v, int decimalDigits = 0)
        {
            // Zero or a negative count means "use DefaultPrecision", so the default argument never
            // produces an integer-only string.
            if (decimalDigits <= 0)
            {
                decimalDigits = DefaultPrecision;
            }
            // The format "0." followed by '#' placeholders rounds to at most decimalDigits
            // fractional digits and drops trailing zeros. With 3 digits, 12.34567 becomes "12.346"
            // and 2.0 becomes "2". InvariantCulture keeps '.' as the decimal point on any machine
            // culture.
            return v.ToString("0." + new string('#', decimalDigits), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Конвертирует внутреннее значение размерности ПП (nm) такое как размер элемента в строку для экпорта в MELMEDEX
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToCoordStr(this double v, int decimalDigits = 0)
        {
            // Converts the value through PcbHelper and appends the matching unit suffix, so a
            // value equal to 10 mil exports as "10mil". ToPcbCoord(string) later relies on that
            // suffix to pick the unit.
            switch (Units)
            {
                case LengthUnit.Mils:
                    return PcbHelper.PcbCoordToMil(v).ToStringRounded(decimalDigits) + "mil";
                case LengthUnit.Millimeters:
                    return PcbHelper.PcbCoordToMillimeters(v).ToStringRounded(decimalDigits) + "mm";
                // Meters and any other unit are written as mils, so the output always carries a
                // suffix that ToPcbCoord(string) recognises.
                default:
                    return PcbHelper.PcbCoordToMil(v).ToStringRounded(decimalDigits) + "mil";
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToCoordStr(this int v, int decimalDigits = 0)
        {
            // Widens the int to double so integer and floating-point inputs share one formatting
            // path.
            return ((double)v).ToCoordStr(decimalDigits);
        }
        #endregion

        #region Conversion MELMEDEX->PCB
        /// <summary>
        /// Конвертирует MELMEDEX значение размерности в nm пригодные для внутреннего пользования Melnotro PCB
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int ToPcbCoord(this global::Melmedex.Ansoft.Edb.Utility.Value v)
        {
            // Parses the Value's text form with the string overload. Text that is neither a mil,
            // mm or bare number gives 0.
            return v.ToString().ToPcbCoord();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int ToPcbCoord(this string v)
        {
            // Normalises whitespace and case, so "10 MIL" and "10mil" both end in "mil". Null
            // input stays null and is handled by the next check.
            string s = v?.Trim()?.ToLowerInvariant();

            if (string.IsNullOrEmpty(s))
            {
                // Null or empty text maps to coordinate 0, the same result as an unparsable
                // number, so callers cannot tell a missing value from a zero one.
                return 0;
            }

            LengthUnit unit;
            string numberStr = null;

            if (s.EndsWith("mil"))
            {
                // Strips the suffix and keeps only the number, e.g. "12.5mil" gives "12.5".
                numberStr = s.Substring(0, s.Length - 3);
                unit = LengthUnit.Mils;
            }
            else if (s.EndsWith("mm"))
            {
                numberStr = s.Substring(0, s.Length - 2);
                unit = LengthUnit.Millimeters;
            }
            else
            {
                // assuming meters
                numberStr = s;
                // A bare number is taken as meters. A string with any other suffix, such as "1in",
                // reaches this branch too, fails to parse below and returns 0.
                unit = LengthUnit.Meters;
            }

            // NOTE: хак для ru-RU (разделитель это "," но в экпсорте распознает только "."). 
            string decSep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Under a culture whose separator is ',', "0,5mm" has become "0,5" and is turned into
            // "0.5" here. Under a '.' culture the replace changes nothing.
            numberStr = numberStr?.Replace(decSep, ".");

            // Parsing always uses the invariant culture, so after the replace only '.' is accepted
            // as the decimal point. NumberStyles.Float also allows exponents such as "1e-3" and
            // surrounding spaces.
            if (!double.TryParse(numberStr, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
            {
                return 0;
            }

            // Scales each unit to the PCB integer coordinate with its PcbHelper converter. The
            // default branch cannot be reached with the three units assigned above.
            switch (unit)
            {
                case LengthUnit.Mils:
                    return PcbHelper.MilToPcbCoord(d);
                case LengthUnit.Millimeters:
                    return PcbHelper.MillimetersToPcbCoord(d);
                case LengthUnit.Meters:
                    return PcbHelper.MetersToPcbCoord(d);
                default:
                    return 0;
            }
        }
        #endregion

        #region Melmedex conversion
        /// <summary>
        /// Конвертирует double в Melmedex значение 
        /// </summary>
        public static global::Melmedex.Ansoft.Edb.Utility.Value ToMelmedexValue(this double v)
        {
            // Uses the invariant text of the double, so the Value sees '.' as the decimal
            // separator. No unit suffix is attached, and in this class it is used for unitless
            // quantities such as permittivity, loss tangent, plating percentage and angles.
            return new global::Melmedex.Ansoft.Edb.Utility.Value(v.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Конвертирует X кордината из PCB в Melmedex строку, принимая во внимание текущий origin.
        /// </summary>
        public static string ToCoordXStr(this double v)
        {
            // Shifts by OriginX before formatting, so a point lying at OriginX exports as "0mil"
            // in Mils mode. ToPcbCoordX adds the same offset back.
            return (v - OriginX).ToCoordStr();
        }

        /// <summary>
        /// Конвертирует X кордината из PCB в Melmedex строку, принимая во внимание текущий origin.
        /// </summary>
        public static string ToCoordXStr(this int v)
        {
            // Widens the int and defers to the double overload, so both overloads share the origin
            // shift.
            return ((double)v).ToCoordXStr();
        }

        /// <summary>
        /// Конвертирует Y кордината из PCB в Melmedex строку, принимая во внимание текущий origin.
        /// </summary>
        public static string ToCoordYStr(this double v)
        {
            // Works like the X version but with OriginY; for example, OriginY = 1000 and v = 1500
            // export the difference of 500 PCB units.
            return (v - OriginY).ToCoordStr();
        }

        /// <summary>
        /// Конвертирует Y кордината из PCB в Melmedex строку, принимая во внимание текущий origin.
        /// </summary>
        public static string ToCoordYStr(this int v)
        {
            return ((double)v).ToCoordYStr();
        }

        /// <summary>
        /// Reverses ToCoordXStr: it parses the Value to PCB units and adds OriginX back. Values
        /// exported and reimported with the same origin return to their board position, apart from
        /// rounding.
        /// </summary>
        public static int ToPcbCoordX(this global::Melmedex.Ansoft.Edb.Utility.Value v)
        {
            return v.ToPcbCoord() + OriginX;
        }

        /// <summary>
        /// Y counterpart of ToPcbCoordX, using OriginY.
        /// </summary>
        public static int ToPcbCoordY(this global::Melmedex.Ansoft.Edb.Utility.Value v)
        {
            return v.ToPcbCoord() + OriginY;
        }

        /// <summary>
        /// Returns the fractional digits used for layer thickness in the current Units, with larger
        /// units getting more digits: 3 for mils, 5 for millimeters, 10 for meters. Any other unit
        /// uses DefaultPrecision.
        /// </summary>
        public static int GetLayerThicknessPrecision()
        {
            switch (Units)
            {
                case LengthUnit.Mils:
                    return 3;
                case LengthUnit.Millimeters:
                    return 5;
                case LengthUnit.Meters:
                    return 10;
                default:
                    return DefaultPrecision;
            }
        }

        /// <summary>
        /// Maps PcbHelper's clockwise test to the EDB direction; anything the helper does not
        /// report as clockwise becomes CCW.
        /// </summary>
        public static RotationDirection GetRotationDirection(this PCB.PolySegment segment)
        {
            if (!PcbHelper.IsClockWiseArc(segment))
            {
                return RotationDirection.CCW;
            }
            return RotationDirection.CW;
        }

        /// <summary>
        /// Applies the origin shift to both axes. The pad-local and component-local points built
        /// later use plain ToCoordStr instead, without the shift.
        /// </summary>
        static PointData ToPointData(System.Windows.Point p)
        {
            return new PointData(p.X.ToCoordXStr(), p.Y.ToCoordYStr());
        }

        static PointData ToPointData(double x, double y)
        {
            return new PointData(x.ToCoordXStr(), y.ToCoordYStr());
        }

        /// <summary>
        /// With the default tolerance of double.Epsilon, the test passes only when the values are
        /// equal or differ by the smallest subnormal. The material comparisons below that rely on
        /// the default therefore need an effectively exact match.
        /// </summary>
        public static bool Equal(double value1, double value2, double tolerance = double.Epsilon)
        {
            return Math.Abs(value1 - value2) <= tolerance;
        }

        /// <summary>
        /// Конвертация IPCB_Contour в MELMEDEX полигон (все углы острые)
        /// </summary>
        public static PolygonData ToPolygonData(this RT_PCB.IPCB_Contour pcbContour)
        {
            int pcbNodeCount = pcbContour.GetState_Count();
            // в MELMEDEX полигон замкнут
            List<PointData> points = new List<PointData>(pcbNodeCount);
            // Converts each vertex once with the origin shift and keeps straight edges only.
            // Because the closed flag joins the last vertex back to the first, the first point is
            // not added again.
            for (int i = 0; i < pcbNodeCount; i++)
            {
                points.Add(ToPointData(pcbContour.GetState_PointX(i), pcbContour.GetState_PointY(i)));
            }

            return new PolygonData(points, true);
        }

        /// <summary>
        /// Convert IPCB_PolygonalShape (Fill, Region, Split plane) to MELMEDEX polygon with arcs
        /// </summary>
        public static PolygonData ToPolygonData(this RT_PCB.IPCB_PolygonalShape pcbContour)
        {
            // Each of the n segments starts at its own vertex and ends at the next one, so the
            // last segment wraps back to vertex 0.
            int n = pcbContour.GetState_ShapeSegmentCount();

            List<ArcData> arcs = new List<ArcData>(n);

            // p1 starts at vertex 0 and is then carried forward as the previous end point, so each
            // vertex is converted only once inside the loop.
            PCB.PolySegment seg1 = pcbContour.GetState_ShapeSegment(0);
            PointData p1 = ToPointData(seg1.Vx, seg1.Vy);
            for (int i = 0; i < n; i++)
            {
                // With n = 4, i = 3 gives j = 0, which closes the outline.
                int j = (i + 1) % n; // первую точку пропускаем
                PCB.PolySegment seg2 = pcbContour.GetState_ShapeSegment(j);
                PointData p2 = ToPointData(seg2.Vx, seg2.Vy);

                // The edge kind is read from segment i, the segment that starts at p1 and runs to
                // p2.
                PCB.PolySegment seg = pcbContour.GetState_ShapeSegment(i);
                if (seg.Kind == RT_PCB.TPolySegmentType.ePolySegmentArc)
                {
                    // Finds the arc's middle by going half the sweep from Angle1, with the sweep
                    // normalised by MathUtils.NormalizeAngle. For example, Angle1 = 10 and Angle2
                    // = 100 give 55 degrees. A three-point arc through that middle point fixes the
                    // curve without a direction flag.
                    double arcmidAngle = seg.Angle1 + MathUtils.NormalizeAngle(seg.Angle2 - seg.Angle1) * 0.5;
                    // Places the middle point on the circle of radius Radius around (Cx, Cy); the
                    // angle is converted to radians for Math.Cos and Math.Sin.
                    double px = seg.Cx + seg.Radius * Math.Cos(arcmidAngle.ToRadians());
                    double py = seg.Cy + seg.Radius * Math.Sin(arcmidAngle.ToRadians());
                    PointData pa = ToPointData(px, py);

                    arcs.Add(new ArcData(p1, pa, p2));
                }
                else
                {
                    // A straight edge becomes an ArcData between the two vertices with 0 as its
                    // third argument, unlike the three-point form used for arcs.
                    arcs.Add(new ArcData(p1, p2, 0));
                }

                // The end point becomes the start of the next edge, so consecutive ArcData items
                // share their vertices.
                p1 = p2;
            }

            // Chains the edges into one closed polygon that keeps its arcs.
            return PolygonData.CreateFromArcs(arcs, true);
        }

        /// <summary>
        /// Convert IPCB_Fill to MELMEDEX polygon
        /// </summary>
        public static PolygonData ToPolygonData(this RT_PCB.IPCB_Fill pcbFill)
        {
            // Treats the fill as a rectangle centred on its location and rotates its four corners
            // about that centre.
            List<PointData> points = new List<PointData>(4);

            // The rectangle's rotation is read in degrees and normalised to radians for
            // RotateAroundPoint.
            double angle = ((RT_PCB.IPCB_RectangularPrimitive)pcbFill).GetState_Rotation().ToRadiansNormalized();
            int x = pcbFill.GetState_LocationX();
            int y = pcbFill.GetState_LocationY();
            // The variable width is half of Length, along X, and height is half of Width, along Y.
            // Integer division drops an odd unit, so a Length of 101 gives a half of 50.
            int width = pcbFill.GetState_Length() / 2;
            int height = pcbFill.GetState_Width() / 2;

            // Before rotation the corners are bottom-left, top-left, top-right and bottom-right.
            // For example, location (0,0), Length 100 and Width 40 give (-50,-20), (-50,20),
            // (50,20) and (50,-20).
            points.Add(ToPointData(MathUtils.RotateAroundPoint(x, y, x - width, y - height, angle)));
            points.Add(ToPointData(MathUtils.RotateAroundPoint(x, y, x - width, y + height, angle)));
            points.Add(ToPointData(MathUtils.RotateAroundPoint(x, y, x + width, y + height, angle)));
            points.Add(ToPointData(MathUtils.RotateAroundPoint(x, y, x + width, y - height, angle)));

            return new PolygonData(points, true);
        }

        /// <summary>
        /// Заполняет ПЧЛ IPCB_Contour из полигона Melmedex
        /// </summary>
        public static void FillPCBContourFromEDBPolygonData(this RT_PCB.IPCB_Contour pcbContour, PolygonData polygonData)
        {
            // Empties the contour first so the result holds only the EDB points. Arcs are not
            // interpreted here, so the data passed in must already be arc-free, as produced by
            // GetPolygonWithoutArcs.
            pcbContour.Clear();
            foreach (PointData p in polygonData.Points)
            {
                // Parses each coordinate and shifts it back by the current origin.
                pcbContour.AddPoint(p.X.ToPcbCoordX(), p.Y.ToPcbCoordY());
            }
        }

        /// <summary>
        /// Заполняет IPCB_GeometricPolygon из полигона Melmedex
        /// </summary>
        public static void FillPCBGeometricPolygonFromEDBPolygon(this RT_PCB.IPCB_GeometricPolygon pcbGeomPoly,
            Polygon edbPoly, RT_PCB.IPCB_ServerInterface pcbServerInterface)
        {
            // The method only appends contours, so it throws on a non-empty target instead of
            // mixing old and new outlines.
            if (pcbGeomPoly.GetState_Count() > 0)
            {
                throw new Exception("Geometric polygon must be empty");
            }

            // внешний контур
            RT_PCB.IPCB_Contour pcbContour = pcbServerInterface.PCBContourFactory();
            // Flattens arcs into straight segments with fixed approximation arguments before
            // copying, because FillPCBContourFromEDBPolygonData reads only points.
            pcbContour.FillPCBContourFromEDBPolygonData(edbPoly.GetPolygonData().GetPolygonWithoutArcs(0, Math.PI / 6, 8));
            // The outer outline goes in first and is marked as not a hole.
            pcbGeomPoly.AddContourIsHole(pcbContour, false);
            // внутренние контуры - отверстия
            foreach (Primitive primitive in edbPoly.Voids)
            {
                // Only polygon voids are carried over; a void of any other primitive type leaves
                // no hole in the result.
                if (primitive.GetPrimitiveType() == PrimitiveType.Polygon)
                {
                    // Uses the same arc flattening as the outer outline, so holes and outline are
                    // approximated alike.
                    PolygonData polygonData = (primitive as Polygon).GetPolygonData().GetPolygonWithoutArcs(0, Math.PI / 6, 8);
                    RT_PCB.IPCB_Contour voidContour = pcbServerInterface.PCBContourFactory();
                    voidContour.FillPCBContourFromEDBPolygonData(polygonData);
                    pcbGeomPoly.AddContourIsHole(voidContour, true);
                }
            }
        }
        #endregion
        /// <summary>
        /// Builds a straight EDB edge between two PCB points, each shifted by the origin.
        /// </summary>
        public static ArcData GetArcData(Point startPoint, Point endPoint)
        {
            return new ArcData(ToPointData(startPoint.X, startPoint.Y), ToPointData(endPoint.X, endPoint.Y));
        }

        public static ArcData GetArcData(Point startPoint, Point endPoint, Point center, RotationDirection direction)
        {
            // Builds an arc from its end points, centre and direction, all shifted by the current
            // origin.
            return new ArcData(ToPointData(startPoint.X, startPoint.Y), ToPointData(endPoint.X, endPoint.Y), direction, ToPointData(center.X, center.Y));
        }

        public static ArcData ToArcData(this RT_PCB.IPCB_Arc pcbArc)
        {
            // The start and end angles are in degrees, since the start angle is later passed
            // through ToRadiansNormalized.
            int radius = pcbArc.GetState_Radius();
            double start = pcbArc.GetState_StartAngle();
            double end = pcbArc.GetState_EndAngle();
            Point c = new Point(pcbArc.GetState_CenterX(), pcbArc.GetState_CenterY());
            Point s = new Point(pcbArc.GetState_StartX(), pcbArc.GetState_StartY());
            Point e = new Point(pcbArc.GetState_EndX(), pcbArc.GetState_EndY());

            // NOTE: workaround for circle arc (MELMEDEX doesnt support this directly)
            if (s == e)
            {
                // make start point from shifted angle 
                start = start + 0.001;
                // For a full circle the start and end points coincide, which gives no usable arc.
                // The start angle is moved by 0.001 degree, and the start point is recomputed as
                // the centre plus the radius vector rotated to that angle. This leaves a
                // near-complete arc ending at the original point.
                s = Vector.Add(MathUtils.Rotate(new Vector(radius, 0), start.ToRadiansNormalized()), c);
            }


            // The direction is always CCW, so the PCB arc's start-to-end sweep is taken as
            // counter-clockwise.
            return MelmedexHelper.GetArcData(s, e, c, RotationDirection.CCW);
        }

        public static bool IsPlaneLayer(this ILayerReadOnly edbLayer)
        {
            // Layers outside the stackup are never reported as planes.
            if (!edbLayer.IsStackupLayer())
            {
                return false;
            }

            // A plane is either a conducting layer or a signal layer drawn negative. IsSignalLayer
            // excludes the negative case, so no stackup layer is reported as both a plane and a
            // signal layer.
            return edbLayer.GetLayerType() == LayerType.ConductingLayer ||
                (edbLayer.GetLayerType() == LayerType.SignalLayer && ((IStackupLayerReadOnly)edbLayer).GetNegative());
        }

        public static bool IsSignalLayer(this ILayerReadOnly edbLayer)
        {
            if (!edbLayer.IsStackupLayer())
            {
                return false;
            }

            // Only positive signal layers count here; negative ones are reported by IsPlaneLayer
            // instead.
            return edbLayer.GetLayerType() == LayerType.SignalLayer && !((IStackupLayerReadOnly)edbLayer).GetNegative();
        }

        /// <summary>
        /// Runs its checks in a fixed order and the first match wins; a layer that matches none
        /// maps to UndefinedLayerType.
        /// </summary>
        public static global::Melmedex.Ansoft.Edb.Cell.LayerType GetEDBLayerType(this RT_PCB.IPCB_LayerObject pcbLayer)
        {
            if (pcbLayer.V7_Layer().IsSignalLayer())
            {
                return global::Melmedex.Ansoft.Edb.Cell.LayerType.SignalLayer;
            }
            else if (pcbLayer.V7_Layer().IsInternalPlaneLayer())
            {
                return global::Melmedex.Ansoft.Edb.Cell.LayerType.ConductingLayer;
            }
            else if (pcbLayer.V7_Layer().IsOverlayLayer())
            {
                return global::Melmedex.Ansoft.Edb.Cell.LayerType.SilkscreenLayer; // silkscreen
            }
            else if (pcbLayer.V7_Layer().IsSolderMaskLayer())
            {
                return global::Melmedex.Ansoft.Edb.Cell.LayerType.SolderMaskLayer;
            }
            else if (pcbLayer.V7_Layer().IsPasteMaskLayer())
            {
                return global::Melmedex.Ansoft.Edb.Cell.LayerType.PasteLayer;
            }
            else if (pcbLayer.V7_Layer().IsDielectricLayer())
            {
                return global::Melmedex.Ansoft.Edb.Cell.LayerType.DielectricLayer;
            }
            else
            {
                return global::Melmedex.Ansoft.Edb.Cell.LayerType.UndefinedLayerType;
            }
        }

        public static global::Melmedex.Ansoft.Edb.Cell.LayerType GetEDBLayerType(this Rt_LayerStackManager.Interfaces.ILsmSdkLayer2 layer)
        {
            // Compares ids in upper case, so lower-case GUID text still matches. A null id falls
            // to the default case and gives UndefinedLayerType.
            switch (layer.GetState_TypeId()?.ToUpperInvariant())
            {
                // Both ids map to signal layers. GetLSMLayerTypeGuid returns the first for signal
                // layers and the second for internal plane layers.
                case "{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}":
                case "{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}":
                    return global::Melmedex.Ansoft.Edb.Cell.LayerType.SignalLayer;
                case "{C7EF040E-8D00-490B-B00C-A7E7823FF174}":
                    return global::Melmedex.Ansoft.Edb.Cell.LayerType.SilkscreenLayer; // silkscreen
                case "{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}":
                    return global::Melmedex.Ansoft.Edb.Cell.LayerType.SolderMaskLayer;
                case "{E6A36257-B90F-45E5-9F8D-A213ECDB687C}":
                    return global::Melmedex.Ansoft.Edb.Cell.LayerType.PasteLayer;
                // All four ids map to dielectric. GetLSMLayerTypeGuid produces the first three for
                // core, prepreg and other dielectric types.
                case "{136C62EF-1FA6-4897-AE71-7E797B632B92}":
                case "{1A79611A-039D-4D40-A204-53C26C50F8B5}":
                case "{56EB1CA5-014A-4387-A43E-1485F44F081E}":
                case "{92B02D5E-8D69-48A8-880E-AC4B77DB099D}":
                    return global::Melmedex.Ansoft.Edb.Cell.LayerType.DielectricLayer;
                case "{B0827674-798C-4CF8-807C-8E6C2A11C145}":
                    return global::Melmedex.Ansoft.Edb.Cell.LayerType.ConductingLayer;
                default:
                    return global::Melmedex.Ansoft.Edb.Cell.LayerType.UndefinedLayerType;
            }
        }

        /// <summary>
        /// Gives the layer-stack type id for a PCB layer, using the same first-match order as
        /// GetEDBLayerType; a layer that matches none returns null.
        /// </summary>
        public static string GetLSMLayerTypeGuid(this RT_PCB.IPCB_LayerObject pcbLayer)
        {
            if (pcbLayer.V7_Layer().IsSignalLayer())
            {
                return "{F4ECCD87-2CFB-4F37-BE50-4F3A272B4D01}";
            }
            else if (pcbLayer.V7_Layer().IsInternalPlaneLayer())
            {
                return "{F59FAB94-C5ED-467D-94CD-F60A323C5D5B}";
            }
            else if (pcbLayer.V7_Layer().IsOverlayLayer())
            {
                return "{C7EF040E-8D00-490B-B00C-A7E7823FF174}";
            }
            else if (pcbLayer.V7_Layer().IsSolderMaskLayer())
            {
                return "{7B384237-13D8-4318-8BCB-ACCD8D9A51E7}";
            }
            else if (pcbLayer.V7_Layer().IsPasteMaskLayer())
            {
                return "{E6A36257-B90F-45E5-9F8D-A213ECDB687C}";
            }
            else if (pcbLayer.V7_Layer().IsDielectricLayer())
            {
                // Dielectric layers get one of three ids depending on the dielectric type; any
                // type other than core or prepreg uses the third id.
                RT_PCB.IPCB_DielectricLayer dielecticLayer = pcbLayer as RT_PCB.IPCB_DielectricLayer;
                switch (dielecticLayer.GetState_DielectricType())
                {
                    case RT_PCB.TDielectricType.eCore:
                        return "{136C62EF-1FA6-4897-AE71-7E797B632B92}";
                    case RT_PCB.TDielectricType.ePrePreg:
                        return "{1A79611A-039D-4D40-A204-53C26C50F8B5}";
                    default:
                        return "{56EB1CA5-014A-4387-A43E-1485F44F081E}";
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Picks the EDB material name for a layer, choosing a new name when an existing material
        /// of that name has different dielectric values.
        /// </summary>
        public static string GetLayerMaterialName(global::Melmedex.Ansoft.Edb.Database database, RT_PCB.IPCB_LayerObject pcbLayer)
        {
            string materialName = null;

            // The paste mask test comes first, so a paste layer always gets "solder", even if it
            // would also match a later branch.
            if (pcbLayer.V7_Layer().IsPasteMaskLayer())
            {
                // gui prefers solder/solder_mask to be with small letter
                // "solder", "solder_mask", "solder_resist", "solder (vacuum)"
                materialName = "solder";
            }
            else if (pcbLayer.V7_Layer().IsDielectricLayer())
            {
                RT_PCB.IPCB_DielectricLayer dielecticLayer = pcbLayer as RT_PCB.IPCB_DielectricLayer;
                string md = dielecticLayer?.GetState_DielectricMaterial();

                if (!String.IsNullOrEmpty(md))
                {
                    materialName = md;
                }
                else
                {
                    // When the layer has no material name, a dielectric that also reports as
                    // solder mask becomes "SolderMask" and any other becomes "FR4_epoxy".
                    materialName = pcbLayer.V7_Layer().IsSolderMaskLayer() ? "SolderMask" : "FR4_epoxy";
                }

                // Suffixes start at _2. For example, an existing "FR4" with another permittivity
                // gives "FR4_2", and if that one also differs, "FR4_3", and so on.
                int i = 1;
                string mdbasename = materialName;
                MaterialDef mdef;
                // The loop stops at the first name that is either free, held by a material whose
                // permittivity and loss tangent both match the layer, or held by a material whose
                // properties cannot be read.
                while (!(mdef = MaterialDef.FindByName(database, materialName)).IsNull() &&
                    mdef.GetProperty(MaterialPropertyId.Permittivity, out double mp_permittivity) &&
                    mdef.GetProperty(MaterialPropertyId.DielectricLossTangent, out double mp_losstangent) &&
                    (
                    !Equal(mp_permittivity, dielecticLayer.GetState_DielectricConstant()) ||
                    !Equal(mp_losstangent, dielecticLayer.GetState_DielectricLossTangent())
                    ))
                {
                    // need to create new one alternative since settings are different
                    materialName = $"{mdbasename}_{++i}";
                }
            }
            else if (pcbLayer.V7_Layer().IsElectricalLayer())
            {
                // Electrical layers all share the plain name "copper" with no collision check; a
                // layer that fits no branch gets null.
                materialName = "copper";
            }

            return materialName;
        }

        /// <summary>
        /// Applies the same naming rules as the PCB-layer overload, using the layer-stack layer's
        /// material name and dielectric values.
        /// </summary>
        public static string GetLayerMaterialName(global::Melmedex.Ansoft.Edb.Database database, Rt_LayerStackManager.Interfaces.ILsmSdkLayer2 lsmLayer)
        {
            string materialName = null;

            if (lsmLayer.IsPasteMask())
            {
                // gui prefers solder/solder_mask to be with small letter
                // "solder", "solder_mask", "solder_resist", "solder (vacuum)"
                materialName = "solder";
            }
            else if (lsmLayer.IsDielectric())
            {
                var md = lsmLayer.GetState_MaterialName();

                if (!String.IsNullOrEmpty(md))
                {
                    materialName = md;
                }
                else
                {
                    materialName = lsmLayer.IsSolderMask() ? "SolderMask" : "FR4_epoxy";
                }

                int i = 1;
                string mdbasename = materialName;
                MaterialDef mdef;
                while (!(mdef = MaterialDef.FindByName(database, materialName)).IsNull() &&
                    mdef.GetProperty(MaterialPropertyId.Permittivity, out double mp_permittivity) &&
                    mdef.GetProperty(MaterialPropertyId.DielectricLossTangent, out double mp_losstangent) &&
                    (
                    !Equal(mp_permittivity, lsmLayer.GetState_DielectricConstant().Value) ||
                    !Equal(mp_losstangent, lsmLayer.GetState_LossTangent().Value)
                    ))
                {
                    // need to create new one alternative since settings are different
                    materialName = $"{mdbasename}_{++i}";
                }
            }
            else if (lsmLayer.IsElectrical())
            {
                materialName = "copper";
            }

            // A layer that fits no branch keeps the material name stored on the layer-stack layer,
            // where the PCB-layer overload would return null.
            if (materialName == null)
            {
                materialName = lsmLayer.GetState_MaterialName();
            }

            return materialName;
        }

        /// <summary>
        /// Returns a fixed display colour for a few standard layers and null for all others.
        /// </summary>
        public static Color? GetLayerDefaultColor(RT_PCB.IPCB_LayerObject pcbLayer)
        {
            switch (pcbLayer.V6_LayerID())
            {
                case RT_PCB.TV6_Layer.eTopLayer:
                    return Color.Red;
                case RT_PCB.TV6_Layer.eBottomLayer:
                    return Color.Blue;
                case RT_PCB.TV6_Layer.eTopOverlay:
                    return Color.Yellow;
                case RT_PCB.TV6_Layer.eBottomOverlay:
                    return Color.Brown;
                case RT_PCB.TV6_Layer.eTopSolder:
                    return Color.Green;
                case RT_PCB.TV6_Layer.eBottomSolder:
                    return Color.Green;
                case RT_PCB.TV6_Layer.eMechanical1:
                    return Color.Fuchsia;
                case RT_PCB.TV6_Layer.eMechanical2:
                    return Color.Maroon;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Закрывает слои падстека по имени связанному с PCB
        /// </summary>
        /// <remarks> конвертирование id слоя PCB идентификатор Melmedex было решено выполнять по имени через соответствующие слои, предлагая в GUI
        /// выбрать слои из созданного стекапа, и к нему делая привязку. Это исключает возможность странных комбинаций неявных конвертаций. намеренно не используется стандартная конвертация Melmedex Utility::LayerMap. 
        ///</remarks>
        public static void SetLayerMapping(Layout layout, global::Melmedex.Ansoft.Edb.Cell.Primitive.PadstackInstance padInst, bool mirror)
        {
            // The map pairs actual layout layer ids with padstack-definition layer ids and is
            // filled in the definition's layer order.
            global::Melmedex.Ansoft.Edb.Utility.LayerMap layerMap = new global::Melmedex.Ansoft.Edb.Utility.LayerMap(global::Melmedex.Ansoft.Edb.Utility.UniqueDirection.TopToBottom);

            // The definition's ids and names are parallel lists that are indexed together below.
            var padDefId = padInst.GetPadstackDef().GetData().GetLayerIds();
            var padDefNames = padInst.GetPadstackDef().GetData().GetLayerNames();

            var collection = layout.GetLayerCollection();
            var layers = collection.Layers(LayerTypeSet.AllLayerSet);
            // layerIds and its reversed copy give, for any position in the full layer collection,
            // the id found at the mirrored position.
            var layerIds = layers.Select(l => l.GetLayerId());
            var layerIdsReverse = layerIds.Reverse();

            // find mapping between pad's padDefId, padDefNames and actual edb layers
            List<ILayerReadOnly> actualEDBLayers = new List<ILayerReadOnly>();
            for (int i = 0; i < padDefId.Count(); i++)
            {
                // A definition layer with no layout layer of the same name is skipped and gets no
                // mapping.
                ILayerReadOnly currentLayer = Layer.FindByName(collection, padDefNames[i]);
                if (!currentLayer.IsNull())
                {
                    int currentLayerId = currentLayer.GetLayerId();
                    if (mirror == false)
                    {
                        layerMap.SetMapping(currentLayerId, padDefId[i]);
                        actualEDBLayers.Add(currentLayer);
                    }
                    else
                    {
                        // When mirrored, the layer's position is looked up in the reversed list.
                        // With ids [1,2,3,4] and current id 2, index 1 picks id 3, so the pad
                        // lands on the mirrored layer. Despite its name, layerIndexRev holds that
                        // layer id, not an index.
                        int layerIndex = layerIds.ToList().IndexOf(currentLayerId);
                        int layerIndexRev = layerIdsReverse.ElementAt(layerIndex);
                        layerMap.SetMapping(layerIndexRev, padDefId[i]);
                        // Collects the mirrored layer object so the range set below spans the
                        // mirrored layers.
                        actualEDBLayers.Add(layers.Where(l => l.GetLayerId() == layerIndexRev).First());
                    }
                }
            }

            padInst.SetLayerMap(layerMap);

            // need to set layer range because EDB can't determine on its own
            if (actualEDBLayers.Any())
            {
                // The range runs from the first to the last mapped layer in definition order. When
                // nothing was mapped, no range is set.
                padInst.SetLayerRange(actualEDBLayers.First(), actualEDBLayers.Last());
            }
        }

        public static global::Melmedex.Ansoft.Edb.Cell.ILayerReadOnly GetEDBLayer(Layout layout, RT_PCB.IPCB_LayerObject pcbLayer)
        {
            // Matches layers by name only, so the EDB stackup must use the PCB layer names; a name
            // that is not found gives a null layer object.
            return global::Melmedex.Ansoft.Edb.Cell.Layer.FindByName(layout.GetLayerCollection(), pcbLayer.GetState_LayerName());
        }

        /// <summary>
        /// Создает новый материал для слоев и добавляет в базу, не проверяя существует ли он там. Материал добавляется не в список материалов стека (невозможно импортировать в столь поздний
        /// этап), а в глобальный список материалов базы и имеет правильно настроенную проводимость и диэлектрическую постоянную.
        /// </summary>
        public static global::Melmedex.Ansoft.Edb.Definition.MaterialDef CreateLayerMaterial(global::Melmedex.Ansoft.Edb.Database database, RT_PCB.IPCB_LayerObject pcbLayer, string materialName)
        {
            // не проверяется существует ли материал
            global::Melmedex.Ansoft.Edb.Definition.MaterialDef mdef = MaterialDef.Create(database, materialName);
            // Dielectric layers get their permittivity and loss tangent from the PCB layer, and
            // electrical layers get a fixed conductivity of 58000000. Any other layer gets a
            // material with no properties set.
            if (pcbLayer.V7_Layer().IsDielectricLayer())
            {
                RT_PCB.IPCB_DielectricLayer dielecticLayer = pcbLayer as RT_PCB.IPCB_DielectricLayer;
                mdef.SetProperty(MaterialPropertyId.Permittivity, dielecticLayer.GetState_DielectricConstant().ToMelmedexValue());
                mdef.SetProperty(MaterialPropertyId.DielectricLossTangent, dielecticLayer.GetState_DielectricLossTangent().ToMelmedexValue());
            }
            else if (pcbLayer.V7_Layer().IsElectricalLayer())
            {
                mdef.SetProperty(MaterialPropertyId.Conductivity, 58000000d.ToMelmedexValue());
            }
            return mdef;
        }

        public static global::Melmedex.Ansoft.Edb.Definition.MaterialDef CreateLayerMaterial(global::Melmedex.Ansoft.Edb.Database database, Rt_LayerStackManager.Interfaces.ILsmSdkStackup stackup, Rt_LayerStackManager.Interfaces.ILsmSdkLayer2 layer, string materialName)
        {
            // не проверяется существует ли материал
            MaterialDef mdef = MaterialDef.Create(database, materialName);
            // A missing dielectric constant or loss tangent is written as 0 rather than left
            // unset.
            if (layer.IsDielectric())
            {
                var pc = layer.GetState_DielectricConstant();
                mdef.SetProperty(MaterialPropertyId.Permittivity, pc.HasValue ? pc.Value.ToMelmedexValue() : 0);

                var lt = layer.GetState_LossTangent();
                mdef.SetProperty(MaterialPropertyId.DielectricLossTangent, lt.HasValue ? lt.Value.ToMelmedexValue() : 0);
            }
            else if (layer.IsElectrical())
            {
                // conductivity
                var resistance = (stackup as Rt_LayerStackManager.Interfaces.ILsmSdkStackup2).GetState_CopperResistance();
                // Conductivity is 1e9 divided by the stackup's copper resistance, so a lower
                // resistance gives a higher conductivity; a resistance of 17.24 gives about 5.8e7.
                var cond = 1e9 / resistance;
                mdef.SetProperty(MaterialPropertyId.Conductivity, cond.ToMelmedexValue());
            }
            return mdef;
        }

        /// <summary>
        /// Builds an order-sensitive hash by multiplying the running code by 13 and XOR-ing in each
        /// item's hash. Item hashes 1 then 2 give (13*1)^2 = 15, while 2 then 1 give 27. Overflow
        /// wraps in the default unchecked context.
        /// </summary>
        private static int CalculateHashCode<T>(this IEnumerable<T> list)
        {
            int code = 0;
            foreach (T x in list)
            {
                code = 13 * code ^ x.GetHashCode();
            }
            return code;
        }

        private static int CalculateHashCode(this IEnumerable<PointData> points)
        {
            int code = 0;
            foreach (PointData p in points)
            {
                // Because subtraction binds tighter than XOR, each step computes (13 * code) ^ (X
                // hash - Y hash). A point with X and Y swapped usually adds a different term.
                code = 13 * code ^ p.X.GetHashCode() - p.Y.GetHashCode();
            }
            return code;
        }

        /// <summary>
        /// Combines the material, hole geometry, plating and every pad on every named layer into
        /// one code. Definitions with equal data produce equal codes, but different data can still
        /// collide.
        /// </summary>
        public static int CalculateHashCode(this PadstackDefData defData)
        {
            int code = 0;
            // The initial 0 is overwritten at once; the material's hash seeds the chain.
            code = DXP.Utils.GetFxHashCode(defData.GetMaterial());
            PadGeometryType holeGeomType;
            IList<double> holeShapeParamsDouble;
            double holeOffsetX;
            double holeOffsetY;
            double holeRotation;
            double holePlatingPerc;
            defData.GetHoleParameters(out holeGeomType, out holeShapeParamsDouble, out holeOffsetX, out holeOffsetY, out holeRotation);
            holePlatingPerc = defData.GetHolePlatingPercentage();
            // XOR binds looser than multiplication, so only the running code is scaled by 17
            // before all the hole terms are XOR-ed in.
            code = 17 * code ^ holeGeomType.GetHashCode() ^ CalculateHashCode(holeShapeParamsDouble) ^ holeOffsetX.GetHashCode() ^
                holeOffsetY.GetHashCode() ^ holeRotation.GetHashCode() ^ holePlatingPerc.GetHashCode();

            foreach (string layerName in defData.GetLayerNames())
            {
                // Pad type indices 0 to 2 are cast to PadType, so the first three enum values are
                // checked on every layer.
                for (int padTypeIndex = 0; padTypeIndex <= 2; padTypeIndex++)
                {
                    PadGeometryType padGeomType;
                    IList<double> padShapeParamsDouble;
                    double padOffsetX;
                    double padOffsetY;
                    double padRotation;

                    bool ret1 = defData.GetPadParameters(layerName, (PadType)padTypeIndex,
                        out padGeomType, out padShapeParamsDouble, out padOffsetX, out padOffsetY, out padRotation);

                    // A layer without a pad of the given type adds nothing, so the code depends
                    // only on pads that exist.
                    if (ret1)
                    {
                        code = 23 * code ^ DXP.Utils.GetFxHashCode(layerName) ^ padTypeIndex ^ padGeomType.GetHashCode() ^
                            CalculateHashCode(padShapeParamsDouble) ^ padOffsetX.GetHashCode() ^ padOffsetY.GetHashCode() ^ padRotation.GetHashCode();
                    }

                    PolygonData polygonData;
                    double polygonAddOffsetX;
                    double polygonAddOffsetY;
                    double polygonAddRotation;
                    bool ret2 = defData.GetPolygonalPadParameters(layerName, (PadType)padTypeIndex,
                        out polygonData, out polygonAddOffsetX, out polygonAddOffsetY, out polygonAddRotation);
                    // Polygonal pads are mixed in separately, with their own multiplier and point
                    // hash, so one layer can contribute both a parametric term and a polygonal
                    // term.
                    if (ret2)
                    {
                        code = 31 * code ^ DXP.Utils.GetFxHashCode(layerName) ^ padTypeIndex ^ CalculateHashCode(polygonData.Points) ^ polygonAddOffsetX.GetHashCode() ^ polygonAddOffsetY.GetHashCode() ^ polygonAddRotation.GetHashCode();
                    }
                }
            }

            return code;
        }

        /// <summary>
        /// PadstackDef имена неуникальны, если заданное имя нарушает уникатьность - добавляет индекс к имени.
        /// </summary>
        public static PadstackDef AddPadStackDefinition(global::Melmedex.Ansoft.Edb.Database database, PadstackDefData defData, string definitionName)
        {
            // A name already in the database gets "-1", "-2" and so on appended. With "VIA" and
            // "VIA-1" both taken, the new definition is named "VIA-2".
            int newIndex = 0;
            string newName = definitionName;
            while (!PadstackDef.FindByName(database, newName).IsNull())
            {
                newName = $"{definitionName}-{++newIndex}";
            }

            // The definition may therefore be created under a different name than the one
            // requested.
            PadstackDef ret = PadstackDef.Create(database, newName);
            ret.SetData(defData);
            return ret;
        }

        /// <summary>
        /// Builds a via padstack with the start layer's material, a circular hole of the via's hole
        /// size, plating derived from the plating thickness, and a circular pad on each electrical
        /// layer where the via has a size.
        /// </summary>
        public static PadstackDefData CreatePadStackDefData(global::Melmedex.Ansoft.Edb.Database database, RT_PCB.IPCB_Board pcbBoard, RT_PCB.IPCB_Via pcbVia, int viaPlating)
        {
            PadstackDefData psData = PadstackDefData.Create();

            // hole params by default here
            psData.SetMaterial(GetLayerMaterialName(database, pcbVia.GetState_StartLayer()));
            psData.SetHoleParameters(PadGeometryType.Circle, new List<global::Melmedex.Ansoft.Edb.Utility.Value>() { pcbVia.GetState_HoleSize().ToCoordStr() }, 0, 0, 0);
            // Plating is twice the plating thickness as a percentage of the hole diameter, capped
            // at 100. A plating of 1 in a hole of 10 gives 20; a plating of 6 in the same hole
            // gives 120, capped to 100.
            psData.SetHolePlatingPercentage(Math.Min(200.0 * viaPlating / pcbVia.GetState_HoleSize(), 100.0).ToMelmedexValue());
            psData.SetHoleRange(PadstackHoleRange.UpperPadToLowerPad);  // uppper-lower = full span

            // pads
            var layerIter = pcbBoard.GetState_LayerStack().Iterator();

            // Only electrical layers are visited; SetBeforeFirst followed by Next walks them from
            // the start of the iterator.
            layerIter.AddFilter_ElectricalLayers();
            layerIter.SetBeforeFirst();
            while (layerIter.Next())
            {
                var layer = layerIter.LayerObject();

                int sz = pcbVia.GetState_SizeOnLayer(layer.V7_LayerID());

                // NOTE: plane layer connected to the via without own pad size
                if (sz <= 0)
                {
                    // A plane connected to the via but lacking its own size takes the hole size,
                    // so the plane still gets a pad entry.
                    if (layer.IsInternalPlane() && pcbVia.GetState_IsConnectedToPlane(layer.V6_LayerID()))
                    {
                        sz = pcbVia.GetState_HoleSize();
                    }
                }


                if (sz > 0) // некоторые переходные отверстия
                {
                    var padParams = new List<global::Melmedex.Ansoft.Edb.Utility.Value>() { sz.ToCoordStr() };

                    var padType = global::Melmedex.Ansoft.Edb.Definition.PadType.RegularPad;
                    var geomType = global::Melmedex.Ansoft.Edb.Definition.PadGeometryType.Circle;

                    // Internal planes get an anti-pad and other electrical layers a regular pad,
                    // both as circles of size sz.
                    if (layer.IsInternalPlane())
                    {
                        padType = global::Melmedex.Ansoft.Edb.Definition.PadType.AntiPad;
                    }

                    psData.SetPadParameters(layer.GetState_LayerName(), padType, geomType, padParams, 0, 0, 0);
                }
            }

            return psData;
        }

        /// <summary>
        /// Builds the pad's outline on one layer in pad-local coordinates. A replica is moved to
        /// the origin and unrotated, which leaves the original pad untouched.
        /// </summary>
        static PolygonData CreatePolygonData(RT_PCB.IPCB_ContourMaker contourMaker, RT_PCB.IPCB_Pad pcbPad, RT_PCB.TV6_Layer layerV6, int offsetX, int offsetY)
        {
            List<PointData> points = new List<PointData>();

            RT_PCB.IPCB_Pad pad1 = (RT_PCB.IPCB_Pad)pcbPad.Replicate();
            pad1.SetState_XLocation(0);
            pad1.SetState_YLocation(0);
            pad1.SetState_Rotation(0.0);

            // Only the first contour of the generated polygon is used, so any further contours on
            // that layer are dropped.
            RT_PCB.IPCB_Contour contour = contourMaker.MakeContour(pad1, 0, layerV6).GetState_Contour(0);

            for (int i = 0; i < contour.GetState_Count(); i++)
            {
                // Subtracting the pad offset makes the points relative to the offset position,
                // which is stored separately. ToCoordStr is used without the board origin because
                // the outline is local.
                int x = contour.GetState_PointX(i) - offsetX;
                int y = contour.GetState_PointY(i) - offsetY;
                points.Add(new PointData(((double)x).ToCoordStr(), ((double)y).ToCoordStr()));
            }

            return new PolygonData(points, true);
        }

        /// <summary>
        /// Builds a padstack definition for a PCB pad. The material comes from the pad's layer, the
        /// hole from its hole type and the plating from the plated flag. Each electrical layer gets
        /// a pad built from that layer's shape and size.
        /// </summary>
        public static PadstackDefData CreatePadStackDefData(global::Melmedex.Ansoft.Edb.Database database, RT_PCB.IPCB_Board pcbBoard, RT_PCB.IPCB_ContourMaker contourMaker, RT_PCB.IPCB_Pad pcbPad)
        {
            PadstackDefData psData = PadstackDefData.Create();

            RT_PCB.TV6_Layer v6layer = pcbPad.GetState_Layer();
            // A multilayer pad takes its material from the top layer.
            if (v6layer == RT_PCB.TV6_Layer.eMultiLayer)
            {
                v6layer = RT_PCB.TV6_Layer.eTopLayer;
            }
            var layerObj = pcbBoard.GetState_LayerStack().LayerObject(v6layer);

            // hole params by default here
            psData.SetMaterial(GetLayerMaterialName(database, layerObj));

            int holeWidth = pcbPad.GetState_HoleWidth(); //-x limit
            int holeSize = pcbPad.GetState_HoleSize(); //-y limit
            // A missing hole width falls back to the hole size, so a round hole needs only
            // HoleSize.
            if (holeWidth <= 0)
            {
                holeWidth = holeSize;
            }

            double holeRotation = pcbPad.GetState_HoleRotation();

            // A pad with no hole, or with a zero hole dimension, gets no hole parameters at all.
            if (holeWidth > 0 && holeSize > 0)
            {
                switch (pcbPad.GetState_HoleType())
                {
                    case RT_PCB.TExtendedHoleType.eRoundHole:
                        // A round hole uses holeWidth as its diameter, which equals holeSize
                        // unless a separate width was set.
                        psData.SetHoleParameters(PadGeometryType.Circle, new List<global::Melmedex.Ansoft.Edb.Utility.Value>() { ((double)holeWidth).ToCoordStr() }, 0, 0, 0);
                        break;
                    case RT_PCB.TExtendedHoleType.eSquareHole:
                        // Square and slot holes become a rectangle of holeWidth by holeSize, with
                        // the hole rotation converted to radians. SetPCBPadHole reads the two
                        // sizes back in this same order.
                        psData.SetHoleParameters(PadGeometryType.Rectangle, // длинное отверстие
                            new List<global::Melmedex.Ansoft.Edb.Utility.Value>() { ((double)holeWidth).ToCoordStr(), ((double)holeSize).ToCoordStr() }, 0, 0, ((double)holeRotation).ToRadiansNormalized().ToMelmedexValue());
                        break;
                    case RT_PCB.TExtendedHoleType.eComplexHole:
                        // Any other hole takes its outline from the pad's contour on the hole
                        // layer, with no offset.
                        PolygonData polygonHole = CreatePolygonData(contourMaker, pcbPad, RT_PCB.TV6_Layer.ePadHoleLayer, 0, 0);
                        psData.SetPolygonalHoleParameters(polygonHole, 0, 0, 0);
                        break;
                }
            }

            psData.SetHoleRange(PadstackHoleRange.UpperPadToLowerPad); // upper-lower = full slap
            // Plating is either 100 or 0, decided only by the plated flag.
            psData.SetHolePlatingPercentage((pcbPad.GetState_Plated() ? 100.0 : 0).ToMelmedexValue());

            // pads on layers
            var layerIter = pcbBoard.GetState_LayerStack().Iterator();

            layerIter.AddFilter_ElectricalLayers();
            layerIter.SetBeforeFirst();
            while (layerIter.Next())
            {
                var layer = layerIter.LayerObject();

                // Sizes are read per layer; a layer where either size is 0 carries no pad.
                int xSize = pcbPad.GetState_XSizeOnLayer(layer.V7_LayerID());
                int ySize = pcbPad.GetState_YSizeOnLayer(layer.V7_LayerID());

                if (xSize > 0 && ySize > 0)
                {
                    var shape = pcbPad.GetState_ShapeOnLayer(layer.V7_LayerID());
                    if (shape == RT_PCB.TShape.eRounded && xSize == ySize)
                    {
                        // round pad with equal sizes is a circle
                        shape = RT_PCB.TShape.eCircleShape;
                    }

                    if (shape != RT_PCB.TShape.eNoShape)
                    {
                        int xOffset = pcbPad.GetState_XPadOffsetOnLayer(layer.V6_LayerID());
                        int yOffset = pcbPad.GetState_YPadOffsetOnLayer(layer.V6_LayerID());

                        var padType = global::Melmedex.Ansoft.Edb.Definition.PadType.RegularPad;
                        PadGeometryType geomType = PadGeometryType.NoGeometry;
                        var padParams = new List<global::Melmedex.Ansoft.Edb.Utility.Value>();
                        PolygonData polygonData = null;
                        switch (shape)
                        {
                            case RT_PCB.TShape.eCircleShape:
                                geomType = PadGeometryType.Circle;
                                padParams.Add(((double)xSize).ToCoordStr());
                                break;
                            case RT_PCB.TShape.eRounded:
                                // A rounded pad with unequal sides becomes an Oval whose corner
                                // radius is half the smaller side, giving fully round ends. For
                                // example, 60 by 40 gives 20, with each side halved by integer
                                // division first.
                                geomType = PadGeometryType.Oval;
                                padParams.Add(((double)xSize).ToCoordStr());
                                padParams.Add(((double)ySize).ToCoordStr());
                                // corner radius
                                int heightParam = Math.Min(xSize / 2, ySize / 2);
                                padParams.Add(((double)heightParam).ToCoordStr());
                                break;
                            case RT_PCB.TShape.eRoundedRectangular:
                                geomType = PadGeometryType.Oval;
                                padParams.Add(((double)xSize).ToCoordStr());
                                padParams.Add(((double)ySize).ToCoordStr());
                                // A rounded rectangle scales its corner-radius percentage by half
                                // the smaller side. For example, 60 by 40 at 50 percent gives
                                // round(50 * 20 * 0.01) = 10. GetPadParamsOnLayers turns this back
                                // into a percentage.
                                int radius = (int)Math.Round((pcbPad as RT_PCB.IPCB_Pad2).GetState_CRPercentageOnLayer(layer.V7_LayerID()) * Math.Min(xSize / 2, ySize / 2) * 0.01);
                                padParams.Add(((double)radius).ToCoordStr());
                                break;
                            case RT_PCB.TShape.eRectangular:
                                geomType = PadGeometryType.Rectangle;
                                padParams.Add(((double)xSize).ToCoordStr());
                                padParams.Add(((double)ySize).ToCoordStr());
                                break;
                            // Any other shape is exported as its real outline from
                            // CreatePolygonData, with points relative to the pad offset.
                            default:
                                // polygonal shape
                                geomType = PadGeometryType.Polygon;
                                polygonData = CreatePolygonData(contourMaker, pcbPad, layer.V6_LayerID(), xOffset, yOffset);
                                break;
                        }

                        // A pad on a plane layer is marked as an anti-pad whatever its shape.
                        if (layer.IsInternalPlane())
                        {
                            padType = global::Melmedex.Ansoft.Edb.Definition.PadType.AntiPad;
                        }

                        if (geomType != PadGeometryType.NoGeometry)
                        {
                            string layerName = layer.GetState_LayerName();

                            if (geomType == PadGeometryType.Polygon)
                            {
                                // A polygon pad stores its outline and its offset separately,
                                // which matches CreatePolygonData having removed the offset from
                                // the points.
                                psData.SetPolygonalPadParameters(layerName, padType, polygonData,
                                    ((double)xOffset).ToCoordStr(), ((double)yOffset).ToCoordStr(), 0);
                            }
                            else
                            {
                                // Offsets are exported as local lengths, without the board origin.
                                psData.SetPadParameters(layerName, padType, geomType, padParams,
                                    ((double)xOffset).ToCoordStr(), ((double)yOffset).ToCoordStr(), 0);
                            }
                        }
                    }
                }
            }

            return psData;
        }

        /// <summary>
        /// Строит контур корпуса по объектам на слое courtyard, если такого слоя нет или контур не получен - по ограничивающему прямоугольнику.
        /// </summary>
        public static PolygonData ComponentOutlineToPolygonData(this RT_PCB.IPCB_Component pcbComp,
            RT_PCB.IPCB_ServerInterface pcbServerInterface, RT_PCB.IPCB_ContourMaker pcbContourMaker, RT_PCB.IPCB_ContourUtilities pcbContourUtilities)
        {
            // The component's position and rotation are undone later so the outline ends up in
            // component-local coordinates.
            int x0 = pcbComp.GetState_XLocation();
            int y0 = pcbComp.GetState_YLocation();
            double angle = pcbComp.GetState_Rotation();

            List<PointData> outlinePoints = null;
            RT_PCB.TV6_Layer layerV6 = pcbComp.GetState_Layer();
            RT_PCB.IPCB_Board pcbBoard = ((RT_PCB.IPCB_Primitive)pcbComp).GetState_Board();

            // Find the courtyard mechanical layer
            RT_PCB.IPCB_MechanicalLayer courtyard = layerV6 == RT_PCB.TV6_Layer.eTopLayer
                ? (pcbBoard?.GetState_MasterStack() as RT_PCB.IPCB_MasterLayerStack2)?.FindLayerByKind(RT_PCB.TMechanicalLayerKind.mlCourtyardTop)
                : (pcbBoard?.GetState_MasterStack() as RT_PCB.IPCB_MasterLayerStack2)?.FindLayerByKind(RT_PCB.TMechanicalLayerKind.mlCourtyardBottom);
                
            // When there is no board, no master stack or no courtyard layer for the component's
            // side, the bounding-box fallback is used. A component on any layer other than the top
            // layer looks for the bottom courtyard.
            if (courtyard != null)
            {
                // Text objects are excluded so labels on the courtyard layer do not enlarge the
                // outline.
                List<RT_PCB.IPCB_Primitive> allPrimitives = pcbComp.GetGroupObjects(p => p.GetState_ObjectID() != RT_PCB.TObjectId.eTextObject && p.GetState_Layer() == courtyard.V6_LayerID()).Cast<RT_PCB.IPCB_Primitive>().ToList();

                RT_PCB.IPCB_GeometricPolygon geoPolygon = pcbServerInterface.PCBGeometricPolygonFactory();
                foreach (RT_PCB.IPCB_Primitive primitive in allPrimitives)
                {
                    // Each courtyard primitive is turned into a contour on the component's own
                    // layer before it is merged in.
                    RT_PCB.IPCB_GeometricPolygon singlePolygon = pcbContourMaker.MakeContour(primitive, 0, layerV6);
                    // Operation 3 (union) combines each primitive's contour into the accumulated polygon,
                    // with the same polygon as input and output.
                    pcbContourUtilities.ClipSetSet(RT_PCB.TSetOperation.eSetOperation_Union, geoPolygon, singlePolygon, geoPolygon);
                }

                int numContours = geoPolygon.GetState_Count();
                if (numContours > 0)
                {
                    // find outer path
                    RT_PCB.IPCB_Contour bestC = geoPolygon.GetState_Contour(0);
                    // The contour with the largest area becomes the outline; smaller contours,
                    // including holes, are dropped.
                    double bestArea = bestC.GetState_Area();
                    for (int i = 1; i < numContours; i++)
                    {
                        RT_PCB.IPCB_Contour c = geoPolygon.GetState_Contour(i);
                        double a = c.GetState_Area();
                        if (bestArea < a)
                        {
                            bestArea = a;
                            bestC = c;
                        }
                    }

                    // The contour is moved so the component location becomes the origin and then
                    // rotated by the negated component angle, which gives component-local points.
                    bestC.Translate(-x0, -y0);
                    bestC.Rotate(-angle);

                    int numPoints = bestC.GetState_Count();
                    // Two points or fewer cannot enclose an area, so such a result falls through
                    // to the bounding box.
                    if (numPoints > 2)
                    {
                        outlinePoints = new List<PointData>(numPoints);

                        for (int i = 0; i < numPoints; i++)
                        {
                            // Local points use plain ToCoordStr, not the origin-shifted form.
                            outlinePoints.Add(new PointData(bestC.GetState_PointX(i).ToCoordStr(), bestC.GetState_PointY(i).ToCoordStr()));
                        }

                        return new PolygonData(outlinePoints, true);
                    }
                }
            }

            // fallback to boundingbox
            RT_PCB.IPCB_Primitive objectInDesignSpace = ((RT_PCB.IPCB_Group)pcbComp).ReplicateWithChildren();
            // A replica of the component and its children is moved and unrotated in the same way,
            // which leaves the component on the board unchanged.
            objectInDesignSpace.MoveByXY(-x0, -y0);
            objectInDesignSpace.RotateBy(-angle);
            PCB.CoordRect bounds = objectInDesignSpace.BoundingRectangle();
            string x1 = bounds.Left.ToCoordStr();
            string x2 = bounds.Right.ToCoordStr();
            string y1 = bounds.Bottom.ToCoordStr();
            string y2 = bounds.Top.ToCoordStr();

            // The corners are listed bottom-left, bottom-right, top-right and top-left of the
            // local bounding rectangle.
            outlinePoints = new List<PointData>(4);
            outlinePoints.Add(new PointData(x1, y1));
            outlinePoints.Add(new PointData(x2, y1));
            outlinePoints.Add(new PointData(x2, y2));
            outlinePoints.Add(new PointData(x1, y2));

            return new PolygonData(outlinePoints, true);
        }

        public static bool IsVia(this global::Melmedex.Ansoft.Edb.Cell.Primitive.PadstackInstance padstackInstance)
        {
            // A padstack instance counts as a via only when it belongs to no component and its
            // name starts with "via" in any case, such as "VIA_12". A "via"-named instance inside
            // a component does not count.
            return padstackInstance.GetComponent().IsNull() && padstackInstance.GetName().StartsWith("via", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Проставляет ПЧЛ нет из EDB по имени нета, выставляя при этом флаг "Member of Net" (V6_UNION_INNET)
        /// </summary>
        public static void SetPrimitiveNetFromEDB(this RT_PCB.IPCB_Primitive pcbPrim, global::Melmedex.Ansoft.Edb.Cell.Net edbNet,
            Dictionary<string, RT_PCB.IPCB_Net> availableNets)
        {
            // A null net, or a net name with no matching PCB net, leaves the primitive's net and
            // in-net flag unchanged.
            if (edbNet.IsNull() || !availableNets.TryGetValue(edbNet.GetName(), out RT_PCB.IPCB_Net pcbNet))
            {
                return;
            }

            pcbPrim.SetState_Net(pcbNet);
            pcbPrim.SetState_InNet(true);
        }

        /// <summary>
        /// Проставляет ПЧЛ layer из EDB слоя по подобию имен. Используются только майн слои. Метод необходим для создания падстека и дальнейшей проставки в ПЧЛ.
        /// </summary>
        public static void SetPrimitiveLayerFromEDB(this RT_PCB.IPCB_Primitive pcbPrim, global::Melmedex.Ansoft.Edb.Cell.ILayerReadOnly edbLayer,
            Dictionary<string, RT_PCB.IPCB_LayerObject> availableLayers)
        {
            // A null layer, or a layer name with no matching PCB layer, leaves the primitive on
            // its current layer.
            if (edbLayer.IsNull() || !availableLayers.TryGetValue(edbLayer.GetName(), out RT_PCB.IPCB_LayerObject pcbLayer))
            {
                return;
            }

            pcbPrim.SetState_V7Layer(pcbLayer.V7_LayerID());
        }

        /// <summary>
        /// Decides whether a single pad description can stand for every layer.
        /// </summary>
        static bool AllPadParamsAreSimilar(List<PadParamsOnLayer> padParams)
        {
            if (padParams.Count == 0)
            {
                // With no entries there is nothing to copy, so simple mode is refused.
                return false;
            }

            if (padParams.Count == 1)
            {
                return true;
            }

            for (int i = 1; i < padParams.Count; i++)
            {
                // Only regular pads after the first entry are compared with it, so anti-pads on
                // planes never force full-stack mode. The first entry is the reference whatever
                // its type.
                if (padParams[i].PadType == PadType.RegularPad) // читаем только контактные площадки
                {
                    if (!padParams[0].Equals(padParams[i]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Reads back the pad on each electrical layer of availableLayers, in the dictionary's
        /// enumeration order. That order also decides which entries come first and last for the via
        /// and pad layer settings.
        /// </summary>
        static List<PadParamsOnLayer> GetPadParamsOnLayers(PadstackDefData padstackDefData, Dictionary<string, RT_PCB.IPCB_LayerObject> availableLayers)
        {
            var iter = availableLayers.GetEnumerator();
            var retval = new List<PadParamsOnLayer>();
            while (iter.MoveNext())
            {
                var layer = iter.Current;
                // Non-electrical layers are skipped; plane layers are queried for an anti-pad and
                // all other layers for a regular pad.
                if (layer.Value.IsElectrical())
                {
                    PadType padType = layer.Value.IsInternalPlane() ? PadType.AntiPad : PadType.RegularPad;

                    {

                        // Parametric pads are tried first, and the polygonal form is read only
                        // when none exists. A layer with neither adds no entry.
                        if (padstackDefData.GetPadParametersValue(
                            layer.Key, padType, out PadGeometryType geomType, out IList<global::Melmedex.Ansoft.Edb.Utility.Value> shapeParams,
                            out global::Melmedex.Ansoft.Edb.Utility.Value offsetX, out global::Melmedex.Ansoft.Edb.Utility.Value offsetY, out global::Melmedex.Ansoft.Edb.Utility.Value rot))
                        {
                            // Offsets are parsed without the board origin, and the rotation is
                            // converted from radians back to degrees.
                            PadParamsOnLayer padParamOnLayer = new PadParamsOnLayer()
                            {
                                Layer = layer.Value,
                                PadType = padType,
                                GeometryType = geomType,
                                OffsetX = offsetX.ToPcbCoord(),
                                OffsetY = offsetY.ToPcbCoord(),
                                Rotation = ((double)rot).ToDegrees()
                            };

                            // With one shape value, as for a circle, Y copies X; a second value
                            // then overrides Y.
                            if (shapeParams.Count >= 1)
                            {
                                padParamOnLayer.ShapeSizeX = shapeParams[0].ToPcbCoord();
                                padParamOnLayer.ShapeSizeY = padParamOnLayer.ShapeSizeX;
                            }

                            if (shapeParams.Count >= 2)
                            {
                                padParamOnLayer.ShapeSizeY = shapeParams[1].ToPcbCoord();
                            }

                            // The third value is the corner radius, turned back into a percentage
                            // of half the smaller side and capped at 100. For example, radius 10
                            // on a 60 by 40 pad gives 10 / 20 * 100 = 50.
                            if (shapeParams.Count >= 3)
                            {
                                int val = shapeParams[2].ToPcbCoord();
                                val = (int)Math.Round(((double)val / (int)Math.Min(padParamOnLayer.ShapeSizeX / 2, padParamOnLayer.ShapeSizeY / 2)) * 100.0);
                                val = Math.Min(100, val);

                                padParamOnLayer.CornerRadiusPercent = (byte)val;
                            }

                            retval.Add(padParamOnLayer);
                        }
                        else if (padstackDefData.GetPolygonalPadParametersValue(layer.Key, padType, out PolygonData polygonData, out global::Melmedex.Ansoft.Edb.Utility.Value padOffsetX,
                            out global::Melmedex.Ansoft.Edb.Utility.Value padOffsetY, out global::Melmedex.Ansoft.Edb.Utility.Value padRotation))
                        {
                            PadParamsOnLayer padOnLayer = new PadParamsOnLayer()
                            {
                                Layer = layer.Value,
                                PadType = padType,
                                GeometryType = PadGeometryType.Polygon,
                                OffsetX = padOffsetX.ToPcbCoord(),
                                OffsetY = padOffsetY.ToPcbCoord(),
                                Rotation = ((double)padRotation).ToDegrees()
                            };
                            // A polygon pad is reduced to its bounding-box size for the PCB side.
                            // The outline is kept in PolygonData, which Equals does not compare.
                            var bb = polygonData.GetBBox();
                            padOnLayer.ShapeSizeX = bb.Item2.X.ToPcbCoord() - bb.Item1.X.ToPcbCoord();
                            padOnLayer.ShapeSizeY = bb.Item2.Y.ToPcbCoord() - bb.Item1.Y.ToPcbCoord();
                            padOnLayer.PolygonData = polygonData;

                            retval.Add(padOnLayer);
                        }
                    }
                }
            }
            // The enumerator is used without foreach, so it is disposed explicitly.
            iter.Dispose();
            return retval;
        }

        /// <summary>
        /// Заполняет PCB Via из PadStackDefinition
        /// </summary>
        public static void FillPCBViaFromEDBStackDefData(this RT_PCB.IPCB_Via pcbVia, PadstackDefData padstackDefData, Dictionary<string, RT_PCB.IPCB_LayerObject> availableLayers)
        {
            // Only the first hole shape value becomes the via's hole size, whatever the hole
            // geometry.
            padstackDefData.GetHoleParametersValue(out PadGeometryType holeGeomType, out IList<global::Melmedex.Ansoft.Edb.Utility.Value> holeShapeParams,
                out global::Melmedex.Ansoft.Edb.Utility.Value holeOffsetX, out global::Melmedex.Ansoft.Edb.Utility.Value holeOffsetY, out global::Melmedex.Ansoft.Edb.Utility.Value holeRotation);

            int holeSize = holeShapeParams[0].ToPcbCoord();
            pcbVia.SetState_HoleSize(holeSize);

            // Get New added PadOnLayers

            SetPCBViaShape(pcbVia, padstackDefData, availableLayers);
            return;
        }

        public static void FillPCBPadFromEDBStackDefData(this RT_PCB.IPCB_Pad pcbPad, PadstackDefData padstackDefData, Dictionary<string, RT_PCB.IPCB_LayerObject> availableLayers)
        {
            // The hole is set before the pad shapes.
            SetPCBPadHole(pcbPad, padstackDefData);
            SetPCBPadShape(pcbPad, padstackDefData, availableLayers);
        }

        static void SetPCBPadHole(RT_PCB.IPCB_Pad pcbPad, PadstackDefData padstackDefData)
        {
            // Get Hole Params
            padstackDefData.GetHoleParametersValue(out PadGeometryType holeGeomType, out IList<global::Melmedex.Ansoft.Edb.Utility.Value> holeShapeParams,
                out global::Melmedex.Ansoft.Edb.Utility.Value holeOffsetX, out global::Melmedex.Ansoft.Edb.Utility.Value holeOffsetY, out global::Melmedex.Ansoft.Edb.Utility.Value holeRotation);

            // Any plating above 0 percent marks the pad plated; the percentage itself is not kept.
            pcbPad.SetState_Plated(padstackDefData.GetHolePlatingPercentage() > 0);

            switch (holeGeomType)
            {
                case PadGeometryType.Circle:
                    {
                        // Too few shape values leave the pad's hole settings unchanged, and the
                        // method returns early.
                        if (holeShapeParams.Count < 1)
                        {
                            return;
                        }

                        int holeDiameter = holeShapeParams[0].ToPcbCoord();
                        pcbPad.SetState_HoleType(RT_PCB.TExtendedHoleType.eRoundHole);
                        pcbPad.SetState_HoleSize(holeDiameter);
                    }
                    break;
                case PadGeometryType.Rectangle:
                    {
                        if (holeShapeParams.Count < 2)
                        {
                            return;
                        }

                        int holeDimension1 = holeShapeParams[0].ToPcbCoord(); // hole size X
                        int holeDimension2 = holeShapeParams[1].ToPcbCoord(); // hole size Y
                        pcbPad.SetState_HoleType(RT_PCB.TExtendedHoleType.eSquareHole);
                        // HoleSize receives the second value and HoleWidth the first, mirroring
                        // the order CreatePadStackDefData writes for rectangular holes.
                        pcbPad.SetState_HoleSize(holeDimension2);
                        pcbPad.SetState_HoleWidth(holeDimension1);
                        // Converts the rotation back from radians to degrees.
                        pcbPad.SetState_HoleRotation(((double)holeRotation).ToDegrees());
                    }
                    break;
                default:
                    // прочие формы отверстий не переносятся
                    pcbPad.SetState_HoleSize(0);
                    break;
            }
        }

        /// <summary>
        /// Gives vias one size per layer: the first entry's X size in simple mode, otherwise each
        /// entry's X size on its own layer. Y sizes and shapes are not used.
        /// </summary>
        static void SetPCBViaShape(RT_PCB.IPCB_Via pcbVia, PadstackDefData padstackDefData, Dictionary<string, RT_PCB.IPCB_LayerObject> availableLayers)
        {
            // Get New added PadOnLayers
            List<PadParamsOnLayer> padParams = GetPadParamsOnLayers(padstackDefData, availableLayers);

            if (padParams.Count == 0)
            {
                return;
            }

            if (AllPadParamsAreSimilar(padParams))
            {
                pcbVia.SetState_Mode(RT_PCB.TPadMode.ePadMode_Simple);
                pcbVia.SetState_Size(padParams[0].ShapeSizeX);
            }
            else
            {
                pcbVia.SetState_Mode(RT_PCB.TPadMode.ePadFullStack);
                foreach (PadParamsOnLayer p in padParams)
                {
                    pcbVia.SetState_SizeOnLayer(p.Layer.V7_LayerID(), p.ShapeSizeX);
                }
            }

            // The first and last collected entries set the low and high layers, so the via's span
            // follows the order of GetPadParamsOnLayers.
            pcbVia.SetState_LowLayer(padParams.First().Layer.V7_LayerID());
            pcbVia.SetState_HighLayer(padParams.Last().Layer.V7_LayerID());
        }

        static void SetPCBPadShape(RT_PCB.IPCB_Pad pcbPad, PadstackDefData padstackDefData, Dictionary<string, RT_PCB.IPCB_LayerObject> availableLayers)
        {
            // Get New added PadOnLayers
            List<PadParamsOnLayer> padParams = GetPadParamsOnLayers(padstackDefData, availableLayers);

            if (padParams.Count == 0)
            {
                return;
            }

            // desiding whether use simple (top/bottom, center q) or full shape (per layer)
            bool simpleMode = AllPadParamsAreSimilar(padParams);
            // Simple mode uses one top-layer shape for the whole pad; full-stack mode sets a shape
            // per layer.
            pcbPad.SetState_Mode(simpleMode ? RT_PCB.TPadMode.ePadMode_Simple : RT_PCB.TPadMode.ePadFullStack);
            foreach (PadParamsOnLayer p in padParams)
            {
                // In simple mode every write goes to the top-layer slot, and the loop stops after
                // the first entry.
                var layerV7 = simpleMode ? RT_PCB.TV6_Layer.eTopLayer.ToV7Layer() : p.Layer.V7_LayerID();
                switch (p.GeometryType)
                {
                    case PadGeometryType.Circle:
                        // A circle becomes a rounded pad with its X and Y sizes.
                        pcbPad.SetState_StackShapeOnLayer(layerV7, RT_PCB.TShape.eRounded);
                        pcbPad.SetState_XStackSizeOnLayer(layerV7, p.ShapeSizeX);
                        pcbPad.SetState_YStackSizeOnLayer(layerV7, p.ShapeSizeY);
                        break;
                    case PadGeometryType.Oval:
                        // A 100 percent corner radius gives fully round ends and is written as
                        // eRounded; any lower value becomes a rounded rectangle with that
                        // percentage.
                        pcbPad.SetState_StackShapeOnLayer(layerV7, p.CornerRadiusPercent == 100 ? RT_PCB.TShape.eRounded : RT_PCB.TShape.eRoundedRectangular);
                        pcbPad.SetState_XStackSizeOnLayer(layerV7, p.ShapeSizeX);
                        pcbPad.SetState_YStackSizeOnLayer(layerV7, p.ShapeSizeY);
                        (pcbPad as RT_PCB.IPCB_Pad2).SetState_StackCRPctOnLayer(layerV7, p.CornerRadiusPercent);
                        break;
                    case PadGeometryType.Rectangle:
                    // Polygon pads become rectangles of their bounding-box size.
                    case PadGeometryType.Polygon:
                        pcbPad.SetState_StackShapeOnLayer(layerV7, RT_PCB.TShape.eRectangular);
                        pcbPad.SetState_XStackSizeOnLayer(layerV7, p.ShapeSizeX);
                        pcbPad.SetState_YStackSizeOnLayer(layerV7, p.ShapeSizeY);
                        break;
                }

                // Offsets are written through the chosen layer's DEBUGV6LAYER value, so in simple
                // mode they too go to the top layer.
                pcbPad.SetState_XPadOffsetOnLayer(((PCB.V7_Layer)layerV7).DEBUGV6LAYER, p.OffsetX);
                pcbPad.SetState_YPadOffsetOnLayer(((PCB.V7_Layer)layerV7).DEBUGV6LAYER, p.OffsetY);

                if (simpleMode)
                {
                    break;
                }
            }

            // only in pad mode
            if (padParams.Count == 1)
            {
                // A single collected layer puts the pad on that layer; more than one makes it a
                // multilayer pad.
                pcbPad.SetState_Layer(padParams[0].Layer.V6_LayerID());
            }
            else
            {
                pcbPad.SetState_Layer(RT_PCB.TV6_Layer.eMultiLayer);
            }
        }
    }
}
