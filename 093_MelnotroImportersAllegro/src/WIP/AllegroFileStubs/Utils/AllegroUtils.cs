/*
 * Collects geometry, unit, pad and string helpers. The geometry helpers measure points and
 * segments in double precision, and the segment-to-segment distance rests on a clamped
 * closest-approach calculation. The pad helpers read one per-layer property through a callback,
 * classify it across the board's signal layers, and set the pad's stack mode from the most complex
 * result. The remaining helpers are independent extensions for case-insensitive search, paths,
 * enum ranges and object lookup.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using Melnotro.Importers.Allegro.Utils;

using Basic;

using DXP;

using RT_PCB;
using RT_PolyShapeUtils_Interfaces;

namespace Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;

public static class AllegroUtils
{
    /// <summary>
    /// 10000 coordinate units, which InchesToCoord treats as one thousandth of an inch and
    /// PointsNear uses as its tolerance.
    /// </summary>
    public const double cInternalPrecision = 10000.0;

    /// <summary>
    /// Checks each axis separately, so the tolerance is a square rather than a circle: points 10000
    /// apart in both x and y still count as near.
    /// </summary>
    public static bool PointsNear(TCoordPoint pt1, TCoordPoint pt2)
    {
        return (Math.Abs(pt1.x - pt2.x) <= cInternalPrecision) && (Math.Abs(pt1.y - pt2.y) <= cInternalPrecision);
    }

    /// <summary>
    /// Rotates about the origin by an angle in degrees, counterclockwise when y points up, and
    /// rounds the result. Example: (10, 0) rotated by 90 becomes (0, 10), with rounding removing
    /// the tiny cosine residue.
    /// </summary>
    public static void RotatePoint(ref int aX, ref int aY, double aAngle)
    {
        var sa = Math.Sin(aAngle * Math.PI / 180.0);
        var ca = Math.Cos(aAngle * Math.PI / 180.0);
        var new_x = (int)Math.Round(aX * ca - aY * sa);
        var new_y = (int)Math.Round(aX * sa + aY * ca);
        aX = new_x;
        aY = new_y;
    }

    /// <summary>
    /// Projects the point onto the segment using the dot product divided by the squared length.
    /// When the projection falls at or past either end, it returns that endpoint and false; it
    /// returns true only for a strictly interior point. A zero-length segment returns its first
    /// point and false.
    /// </summary>
    public static bool ClosestPointOnSegmentFromPoint(double x1, double y1, double x2, double y2, double px, double py, out double nx, out double ny)
    {
        var dX = x2 - x1;
        var dY = y2 - y1;

        var pdX = px - x1;
        var pdY = py - y1;

        var dot = dX * pdX + dY * pdY;
        if (dot <= 0.0)
        {
            nx = x1;
            ny = y1;
            return false;
        }

        var len_sq = dX * dX + dY * dY;
        if (len_sq <= dot)
        {
            nx = x2;
            ny = y2;
            return false;
        }

        var _param = dot / len_sq;
        nx = x1 + _param * dX;
        ny = y1 + _param * dY;
        return true;
    }

    public static double Distance(double x1, double y1, double x2, double y2)
    {
        var dX = x2 - x1;
        var dY = y2 - y1;
        return Math.Sqrt(dX * dX + dY * dY);
    }

    public static double Distance(TPoint2D aPoint1, TPoint2D aPoint2)
    {
        return Math.Sqrt(Sqr(1.0 * (aPoint1.X - aPoint2.X)) + Sqr(1.0 * (aPoint1.Y - aPoint2.Y)));
    }

    private static double Sqr(double x)
    {
        return x * x;
    }

    /// <summary>
    /// Absolute tolerance, so it only suits values near unit scale; the parallel test scales it
    /// by the segments' squared lengths.
    /// </summary>
    private const double epsilon = 1E-12;

    private static bool IsEqual(double val1, double val2)
    {
        var dval = val1 - val2;
        return (-epsilon <= dval) && (dval <= epsilon);
    }

    /// <summary>
    /// Returns the squared shortest distance between segment P1-P2 and segment P3-P4. It minimises
    /// the length of (P1-P3) + s(P2-P1) - t(P4-P3) with s and t held in [0, 1]. Each parameter is
    /// kept as a numerator over a denominator (sc over Det for s, tN over sub1 for t), so clamping
    /// can replace either part.
    /// </summary>
    private static double LayDistanceSegmentToSegment(
        double x1,
        double y1,
        double x2,
        double y2,
        double x3,
        double y3,
        double x4,
        double y4)
    {
        var dX = x2 - x1;
        var dY = y2 - y1;

        var d1X = x4 - x3;
        var d1Y = y4 - y3;

        var pdX = x1 - x3;
        var pdY = y1 - y3;

        var dot1 = dX * dX + dY * dY;
        var dot2 = dX * d1X + dY * d1Y;
        var dot3 = d1X * d1X + d1Y * d1Y;
        var dot4 = dX * pdX + dY * pdY;
        var dot5 = d1X * pdX + d1Y * pdY;

        var Det1 = dot1 * dot3 - dot2 * dot2;
        var Det = Det1;
        var sub1 = Det1;

        double sc;
        double tN;
        bool condition;
        // This branch handles nearly parallel lines, judged against both squared lengths. Here s
        // is fixed at 0 and t is found for the start of the first segment. A zero-length segment
        // also lands here, because its zero squared length makes the threshold zero.
        if (Math.Abs(Det1) <= epsilon * dot1 * dot3)
        {
            sc = 0.0;
            Det = 1.0;
            
            tN = dot5;
            sub1 = dot3;
        }
        else
        {
            sc = dot2 * dot5 - dot3 * dot4;
            tN = dot1 * dot5 - dot2 * dot4;
            if (sc < 0.0)
            {
                sc = 0.0;
                tN = dot5;
                sub1 = dot3;
            }
            else if (sc > Det)
            {
                sc = Det;
                tN = dot5 + dot2;
                sub1 = dot3;
            }
        }

        if (tN < 0.0)
        {
            // t fell below 0, so t becomes 0 and s is recomputed for the start of the second
            // segment, itself clamped to [0, 1].
            tN = 0.0;
            if (-dot4 < 0.0)
            {
                sc = 0.0;
            }
            else if (-dot4 > dot1)
            {
                sc = Det;
            }
            else
            {
                sc = -dot4;
                Det = dot1;
            }
        }
        else if (tN > sub1)
        {
            // t went above 1, so t becomes 1 and s is recomputed for the end of the second
            // segment, clamped the same way.
            tN = sub1;
            condition = -dot4 + dot2 < 0.0;
            if (condition)
            {
                sc = 0.0;
            }
            else
            {
                condition = -dot4 + dot2 > dot1;
                if (condition)
                {
                    sc = Det;
                }
                else
                {
                    sc = -dot4 + dot2;
                    Det = dot1;
                }
            }
        }

        double sN;
        double tD;
        // Skipping the division when a numerator is about zero keeps a zero-length segment from
        // dividing 0 by 0.
        if (IsEqual(sc, 0.0))
        {
            sN = 0.0;
        }
        else
        {
            sN = sc / Det;
        }

        if (IsEqual(tN, 0.0))
        {
            tD = 0.0;
        }
        else
        {
            tD = tN / sub1;
        }

        // Example: (0,0)-(1,0) against (0,1)-(1,1) is parallel, s and t stay 0, and the vector
        // (0,-1) gives a squared distance of 1.
        var rX = pdX + sN * dX - tD * d1X;
        var rY = pdY + sN * dY - tD * d1Y;
        return rX * rX + rY * rY;
    }

    public static double DistanceSegmentToSegment(
        double x1,
        double y1,
        double x2,
        double y2,
        double x3,
        double y3,
        double x4,
        double y4)
    {
        var layDist = LayDistanceSegmentToSegment(x1, y1, x2, y2, x3, y3, x4, y4);
        return Math.Sqrt(layDist);
    }

    /// <summary>
    /// Example: 0.5 inch gives 0.5 * 1000 * 10000 = 5,000,000.
    /// </summary>
    public static long InchesToCoord(double m)
    {
        return (long)Math.Round(m * 1000 * cInternalPrecision);
    }
    
    /// <summary>
    /// Classifies X size, Y size, shape and corner radius separately, then picks the most complex
    /// mode any of them needs: full stack first, then top-middle-bottom, otherwise simple. A null
    /// pad is left untouched.
    /// </summary>
    public static void SimplfyPadMode(
        IPCB_Pad2 pad,
        IPCB_LayerSet boardSignalLayers)
    {
        var maxPadModeValue = Enum.GetValues(typeof(TPadMode)).Cast<TPadMode>().Last();
        var modeCount = new int[(int)maxPadModeValue + 1];

        TPadMode DoGetPadMode()
        {
            var mode = TPadMode.ePadFullStack;
            if (modeCount[(int)TPadMode.ePadFullStack] > 0) return mode;
            mode = TPadMode.ePadTopMiddleBottom;
            if (modeCount[(int)TPadMode.ePadTopMiddleBottom] > 0) return mode;
            mode = TPadMode.ePadMode_Simple;
            return mode;
        }

        if (pad == null) return;

        modeCount[0] = 0;
        modeCount[1] = 0;
        modeCount[2] = 0;

        // Example: if only the X size differs between top and bottom, one vote goes to
        // top-middle-bottom and the pad gets that mode.
        modeCount[(int)ClassifyPadMode(boardSignalLayers, pad, XSize)]++;
        modeCount[(int)ClassifyPadMode(boardSignalLayers, pad, YSize)]++;
        modeCount[(int)ClassifyPadMode(boardSignalLayers, pad, Shape)]++;
        modeCount[(int)ClassifyPadMode(boardSignalLayers, pad, CornerRadius)]++;

        pad.SetState_Mode(DoGetPadMode());
    }

    private delegate int TLayerSizeCallback(IPCB_Primitive p, TV7_Layer layer);

    private static int XSize(IPCB_Primitive p, TV7_Layer layer)
    {
        return ((IPCB_Pad2)p).GetState_XSizeOnLayer(layer);
    }

    private static int YSize(IPCB_Primitive p, TV7_Layer layer)
    {
        return ((IPCB_Pad2)p).GetState_YSizeOnLayer(layer);
    }

    private static int Shape(IPCB_Primitive p, TV7_Layer layer)
    {
        return (int)((IPCB_Pad2)p).GetState_ShapeOnLayer(layer);
    }

    private static int CornerRadius(IPCB_Primitive p, TV7_Layer layer)
    {
        return ((IPCB_Pad2)p).GetState_StackCRPctOnLayer(layer);
    }

    private static int ViaSize(IPCB_Primitive p, TV7_Layer layer)
    {
        return ((IPCB_Via)p).GetState_SizeOnLayer(layer);
    }

    /// <summary>
    /// Walks the board's signal layers. Top and bottom store the value read on them. Middle layers
    /// keep the first positive value and flag any later positive value that differs, while zero
    /// values on middle layers are ignored.
    /// </summary>
    private static TPadMode ClassifyPadMode(
        IPCB_LayerSet boardSignalLayers,
        IPCB_Primitive p,
        TLayerSizeCallback sizeCallback)
    {
        var sizeTop = 0;
        var sizeMiddle = 0;
        var sizeBottom = 0;

        var midSizeDiffers = false;
        var isMidDefined = false;

        var layerIterator = boardSignalLayers.LayerIterator();
        while (layerIterator.Next())
        {
            var v6Layer = layerIterator.Layer();
            switch (v6Layer.ToV7().LayerPartition())
            {
                case TLayerPartition.eV7_TopLayer:
                    sizeTop = sizeCallback(p, v6Layer);
                    break;
                case TLayerPartition.eV7_BottomLayer:
                    sizeBottom = sizeCallback(p, v6Layer);
                    break;
                case TLayerPartition.eMidLayers:
                    if (isMidDefined)
                    {
                        if (sizeCallback(p, v6Layer) > 0 && sizeMiddle != sizeCallback(p, v6Layer))
                            midSizeDiffers = true;
                    }
                    else
                    {
                        if (sizeCallback(p, v6Layer) > 0)
                        {
                            sizeMiddle = sizeCallback(p, v6Layer);
                            isMidDefined = true;
                        }
                    }
                    break;
            }
        }

        TPadMode result;
        // Example: top 60, bottom 60 and middle values 50 and 0 give a defined middle of 50 with
        // no difference. Since 60 is not 50, the result is top-middle-bottom.
        if (isMidDefined)
        {
            if (midSizeDiffers)
                result = TPadMode.ePadFullStack;
            else
            {
                if (sizeTop == sizeBottom && sizeTop == sizeMiddle)
                    result = TPadMode.ePadMode_Simple;
                else
                    result = TPadMode.ePadTopMiddleBottom;
            }
        }
        else
        {
            if (sizeTop == sizeBottom)
                result = TPadMode.ePadMode_Simple;
            else
                result = TPadMode.ePadTopMiddleBottom;
        }

        return result;
    }

    /// <summary>
    /// Yields every integer from first to last inclusive, cast to T, including values with no named
    /// member. When last is one below first the range is empty; anything lower makes
    /// Enumerable.Range throw.
    /// </summary>
    public static IEnumerable<T> EnumRange<T>(
        T first,
        T last)
        where T : Enum
    {
        var firstInt = Convert.ToInt32(first);
        var lastInt = Convert.ToInt32( last);
        return Enumerable.Range(firstInt, lastInt - firstInt + 1).Select(r => (T)Enum.ToObject(typeof(T), r));
    }
    
    /// <summary>
    /// Trailing whitespace is removed first; the platform separator is then added unless the path
    /// already ends with either separator character.
    /// </summary>
    public static string IncludeTrailingPathDelimiter(string path)
    {
        if (path == null)
        {
            throw new ArgumentNullException("path");
        }

        path = path.TrimEnd();
        if ((path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString())))
            return path;

        return string.Concat(path, Path.DirectorySeparatorChar);
    }

    /// <summary>
    /// Reads the current thread's culture, the same culture Double.TryParse uses by default.
    /// </summary>
    public static string GetDecimalSeparator()
    {
        return Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
    }

    public class TOutlinePolygonBuilder
    {
        private readonly List<IPCB_Primitive> fList;
        private IPCB_Region fPoly;
        public long FArea;

        public TOutlinePolygonBuilder()
        {
            fPoly = null;
            // Starts at -1, a value no real area takes, until a caller assigns one.
            FArea = -1L;
            fList = new List<IPCB_Primitive>();
        }

        public List<IPCB_Primitive> List => fList;

        public IPCB_Region Poly
        {
            get => fPoly;
            set => fPoly = value;
        }
    }
    
    /// <summary>
    /// A null text gives false instead of throwing; matching ignores case under invariant culture
    /// rules.
    /// </summary>
    public static bool ContainsIgnoreCase(this string text, string sub) => text?.Contains(sub, StringComparison.InvariantCultureIgnoreCase) == true;

    /// <summary>
    /// Invariant-culture, case-insensitive search that returns -1 when the text is absent;
    /// ConvertFloatStrToDbUnits uses it to find unit suffixes.
    /// </summary>
    public static int IndexOfIgnoreCase(this string text, string sub)
    {
        return text.IndexOf(sub, StringComparison.InvariantCultureIgnoreCase);
    }

    public static int IndexOfIgnoreCase(this string[] list, string value)
    {
        return Array.FindIndex(list, p => StringUtils.SameText(p, value));
    }
    public static object PCBObjectFactory(this IPCB_ServerInterface pcbServer, TObjectId argObjectId)
    {
        return pcbServer.PCBObjectFactory(argObjectId, default(TDimensionKind), default(TObjectCreationMode));
    }
    /// <summary>
    /// Compares with == on object, which is reference equality, so separately boxed values that are
    /// equal in value do not match. Returns the first matching index, or -1.
    /// </summary>
    public static int IndexOfObject(
        this OrderedDictionary orderedDictionary,
        object value)
    {
        for (var i = 0; i < orderedDictionary.Count; i++)
        {
            if (orderedDictionary[i] == value)
                return i;
        }
        
        return -1;
    }
}
