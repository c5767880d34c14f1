/*
 * Unit conversion, formatting and lookup helpers for PCB values. Internal coordinates use 10000
 * units per mil, so the Real* and Coord* methods divide by 10000 to get mils and multiply by a
 * further 0.0254 to get millimetres. The string methods follow one path: convert, sometimes round
 * to three decimals with MMAccuracy, format with a fixed number of decimals, strip trailing zeros
 * with TrimZeroes, then append the unit suffix. The remaining methods map plot layers to layers,
 * name PCB object kinds, read the system locale language through the Windows API and build an ini
 * file path in the application data folder.
 */
namespace Melnotro.Edp.Interfaces;

using RT_PCB;
using System;
using System.Text;
using System.Runtime.InteropServices;


public static class RT_PCBProcs {
    /// <summary>
    /// Decimal places used in the "F" format strings of the mm and mil string helpers; the Real*
    /// string methods can add extra digits to these.
    /// </summary>
    public const int MMDigits = 3;
    public const int MilDigits = 3;

    /// <summary>
    /// Also serves as the divisor in the imperial branch of AreaToUnit.
    /// </summary>
    public const double kMMAccuracy = 1000.0;   // 3 digits  - accuracy for millimeters display

    /// <summary>
    /// Inclusive tolerance for CoordsEqual: 1.0 and 1.0001 compare equal, while 1.0 and 1.0002 do
    /// not.
    /// </summary>
    public const double kCoordsTolerance = 0.0001;

    /// <summary>
    /// Unicode Win32 locale query. GetLocaleData calls it twice: first with a null buffer and zero
    /// length to get the needed size, then again to fill the buffer.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]

    static extern Int32 GetLocaleInfoW(UInt32 Locale, UInt32 LCType, [Out] StringBuilder lpLCData, Int32 cchData);

    /// <summary>
    /// Win32 values passed to GetLocaleInfoW: the system default locale, and the info type that
    /// asks for the English name of its language.
    /// </summary>
    private const UInt32 LOCALE_SYSTEM_DEFAULT = 0x0800;
    private const UInt32 LOCALE_SENGLANGUAGE = 0x1001;

    // Melnotro specific functions
    public static bool CoordsEqual(double c1 , double c2) =>
        Math.Abs(c1 - c2) <= kCoordsTolerance;

    /// <summary>
    /// Wraps the angle into 0 to 360 one turn per pass before scaling by pi/180. 360 itself is
    /// kept, so 360 gives 2π, 720 becomes 360 and then 2π, and -90 becomes 270 and then about
    /// 4.712.
    /// </summary>
    public static double Degrees2Radians(double angle)
    {
        while (angle > 360)
            angle -= 360;  // if we wrote too much circles, lets compress them to 
        // one must
        while (angle < 0)
            angle += 360;  // too big negative too
        angle = angle * (3.14159265358979323846 / 180.0);   // convert them
        return angle;
    }

    /// <summary>
    /// 10000 internal units make one mil, so 25000 gives 2.5.
    /// </summary>
    public static double RealToMils(double c) => (1.0) * c / 10000.0;

    /// <summary>
    /// Mils times 0.0254 with no rounding: 10000 units give 0.0254 mm. CoordToMMs does the same
    /// scaling but adds rounding.
    /// </summary>
    public static double RealToMMs(double c) => 254.0 / 10000.0 * c / 10000.0;


    /// <summary>
    /// Takes the square root to get a side length, converts that side, then squares it again. For
    /// an area of 1e8, the side of 10000 gives 0.0254 mm and 0.00064516 in metric; otherwise it
    /// gives 1 mil divided by 1000, that is 0.001, and 0.000001.
    /// </summary>
    public static double AreaToUnit(double area, TUnit unit)
    {
        area = Math.Sqrt(area);
        if (unit == TUnit.eMetric)
        {
            area = RealToMMs(area);
        }
        else
        {
            area = RealToMils(area) / kMMAccuracy;
        }
        return area * area;
    }

    /// <summary>
    /// Maps each copper, overlay, paste, solder, plane, keep-out and mechanical plot layer to the
    /// layer of the same name; any plot value without a case returns eV6_NoLayer.
    /// </summary>
    public static TV6_Layer PlotTypeToLayer(TV6_PlotLayer l)
    {
        switch (l)
        {
            case TV6_PlotLayer.eV6_TopLayerPlot: return TV6_Layer.eV6_TopLayer;
            case TV6_PlotLayer.eV6_MidLayer1Plot: return TV6_Layer.eV6_MidLayer1;
            case TV6_PlotLayer.eV6_MidLayer2Plot: return TV6_Layer.eV6_MidLayer2;
            case TV6_PlotLayer.eV6_MidLayer3Plot: return TV6_Layer.eV6_MidLayer3;
            case TV6_PlotLayer.eV6_MidLayer4Plot: return TV6_Layer.eV6_MidLayer4;
            case TV6_PlotLayer.eV6_MidLayer5Plot: return TV6_Layer.eV6_MidLayer5;
            case TV6_PlotLayer.eV6_MidLayer6Plot: return TV6_Layer.eV6_MidLayer6;
            case TV6_PlotLayer.eV6_MidLayer7Plot: return TV6_Layer.eV6_MidLayer7;
            case TV6_PlotLayer.eV6_MidLayer8Plot: return TV6_Layer.eV6_MidLayer8;
            case TV6_PlotLayer.eV6_MidLayer9Plot: return TV6_Layer.eV6_MidLayer9;
            case TV6_PlotLayer.eV6_MidLayer10Plot: return TV6_Layer.eV6_MidLayer10;
            case TV6_PlotLayer.eV6_MidLayer11Plot: return TV6_Layer.eV6_MidLayer11;
            case TV6_PlotLayer.eV6_MidLayer12Plot: return TV6_Layer.eV6_MidLayer12;
            case TV6_PlotLayer.eV6_MidLayer13Plot: return TV6_Layer.eV6_MidLayer13;
            case TV6_PlotLayer.eV6_MidLayer14Plot: return TV6_Layer.eV6_MidLayer14;
            case TV6_PlotLayer.eV6_MidLayer15Plot: return TV6_Layer.eV6_MidLayer15;
            case TV6_PlotLayer.eV6_MidLayer16Plot: return TV6_Layer.eV6_MidLayer16;
            case TV6_PlotLayer.eV6_MidLayer17Plot: return TV6_Layer.eV6_MidLayer17;
            case TV6_PlotLayer.eV6_MidLayer18Plot: return TV6_Layer.eV6_MidLayer18;
            case TV6_PlotLayer.eV6_MidLayer19Plot: return TV6_Layer.eV6_MidLayer19;
            case TV6_PlotLayer.eV6_MidLayer20Plot: return TV6_Layer.eV6_MidLayer20;
            case TV6_PlotLayer.eV6_MidLayer21Plot: return TV6_Layer.eV6_MidLayer21;
            case TV6_PlotLayer.eV6_MidLayer22Plot: return TV6_Layer.eV6_MidLayer22;
            case TV6_PlotLayer.eV6_MidLayer23Plot: return TV6_Layer.eV6_MidLayer23;
            case TV6_PlotLayer.eV6_MidLayer24Plot: return TV6_Layer.eV6_MidLayer24;
            case TV6_PlotLayer.eV6_MidLayer25Plot: return TV6_Layer.eV6_MidLayer25;
            case TV6_PlotLayer.eV6_MidLayer26Plot: return TV6_Layer.eV6_MidLayer26;
            case TV6_PlotLayer.eV6_MidLayer27Plot: return TV6_Layer.eV6_MidLayer27;
            case TV6_PlotLayer.eV6_MidLayer28Plot: return TV6_Layer.eV6_MidLayer28;
            case TV6_PlotLayer.eV6_MidLayer29Plot: return TV6_Layer.eV6_MidLayer29;
            case TV6_PlotLayer.eV6_MidLayer30Plot: return TV6_Layer.eV6_MidLayer30;
            case TV6_PlotLayer.eV6_BottomLayerPlot: return TV6_Layer.eV6_BottomLayer;
            case TV6_PlotLayer.eV6_TopOverlayPlot: return TV6_Layer.eV6_TopOverlay;
            case TV6_PlotLayer.eV6_BottomOverlayPlot: return TV6_Layer.eV6_BottomOverlay;
            case TV6_PlotLayer.eV6_TopPastePlot: return TV6_Layer.eV6_TopPaste;
            case TV6_PlotLayer.eV6_BottomPastePlot: return TV6_Layer.eV6_BottomPaste;
            case TV6_PlotLayer.eV6_TopSolderPlot: return TV6_Layer.eV6_TopSolder;
            case TV6_PlotLayer.eV6_BottomSolderPlot: return TV6_Layer.eV6_BottomSolder;
            case TV6_PlotLayer.eV6_InternalPlane1Plot: return TV6_Layer.eV6_InternalPlane1;
            case TV6_PlotLayer.eV6_InternalPlane2Plot: return TV6_Layer.eV6_InternalPlane2;
            case TV6_PlotLayer.eV6_InternalPlane3Plot: return TV6_Layer.eV6_InternalPlane3;
            case TV6_PlotLayer.eV6_InternalPlane4Plot: return TV6_Layer.eV6_InternalPlane4;
            case TV6_PlotLayer.eV6_InternalPlane5Plot: return TV6_Layer.eV6_InternalPlane5;
            case TV6_PlotLayer.eV6_InternalPlane6Plot: return TV6_Layer.eV6_InternalPlane6;
            case TV6_PlotLayer.eV6_InternalPlane7Plot: return TV6_Layer.eV6_InternalPlane7;
            case TV6_PlotLayer.eV6_InternalPlane8Plot: return TV6_Layer.eV6_InternalPlane8;
            case TV6_PlotLayer.eV6_InternalPlane9Plot: return TV6_Layer.eV6_InternalPlane9;
            case TV6_PlotLayer.eV6_InternalPlane10Plot: return TV6_Layer.eV6_InternalPlane10;
            case TV6_PlotLayer.eV6_InternalPlane11Plot: return TV6_Layer.eV6_InternalPlane11;
            case TV6_PlotLayer.eV6_InternalPlane12Plot: return TV6_Layer.eV6_InternalPlane12;
            case TV6_PlotLayer.eV6_InternalPlane13Plot: return TV6_Layer.eV6_InternalPlane13;
            case TV6_PlotLayer.eV6_InternalPlane14Plot: return TV6_Layer.eV6_InternalPlane14;
            case TV6_PlotLayer.eV6_InternalPlane15Plot: return TV6_Layer.eV6_InternalPlane15;
            case TV6_PlotLayer.eV6_InternalPlane16Plot: return TV6_Layer.eV6_InternalPlane16;
            case TV6_PlotLayer.eV6_KeepOutLayerPlot: return TV6_Layer.eV6_KeepOutLayer;
            case TV6_PlotLayer.eV6_Mechanical1Plot: return TV6_Layer.eV6_Mechanical1;
            case TV6_PlotLayer.eV6_Mechanical2Plot: return TV6_Layer.eV6_Mechanical2;
            case TV6_PlotLayer.eV6_Mechanical3Plot: return TV6_Layer.eV6_Mechanical3;
            case TV6_PlotLayer.eV6_Mechanical4Plot: return TV6_Layer.eV6_Mechanical4;
            case TV6_PlotLayer.eV6_Mechanical5Plot: return TV6_Layer.eV6_Mechanical5;
            case TV6_PlotLayer.eV6_Mechanical6Plot: return TV6_Layer.eV6_Mechanical6;
            case TV6_PlotLayer.eV6_Mechanical7Plot: return TV6_Layer.eV6_Mechanical7;
            case TV6_PlotLayer.eV6_Mechanical8Plot: return TV6_Layer.eV6_Mechanical8;
            case TV6_PlotLayer.eV6_Mechanical9Plot: return TV6_Layer.eV6_Mechanical9;
            case TV6_PlotLayer.eV6_Mechanical10Plot: return TV6_Layer.eV6_Mechanical10;
            case TV6_PlotLayer.eV6_Mechanical11Plot: return TV6_Layer.eV6_Mechanical11;
            case TV6_PlotLayer.eV6_Mechanical12Plot: return TV6_Layer.eV6_Mechanical12;
            case TV6_PlotLayer.eV6_Mechanical13Plot: return TV6_Layer.eV6_Mechanical13;
            case TV6_PlotLayer.eV6_Mechanical14Plot: return TV6_Layer.eV6_Mechanical14;
            case TV6_PlotLayer.eV6_Mechanical15Plot: return TV6_Layer.eV6_Mechanical15;
            case TV6_PlotLayer.eV6_Mechanical16Plot: return TV6_Layer.eV6_Mechanical16;
            // The range patterns depend on the enum's numeric order: every plot value from the
            // first to the last drill-guide member, inclusive, maps to the one drill-guide layer,
            // and the drill-drawing range works the same way.
            case >= TV6_PlotLayer.eV6_DrillGuide_Top_BottomPlot
                and <= TV6_PlotLayer.eV6_DrillGuide_SpecialPlot: return TV6_Layer.eV6_DrillGuide;
            case >= TV6_PlotLayer.eV6_DrillDrawing_Top_BottomPlot
                and <= TV6_PlotLayer.eV6_DrillDrawing_SpecialPlot: return TV6_Layer.eV6_DrillDrawing;
            default: return TV6_Layer.eV6_NoLayer;
        }
    }

    /// <summary>
    /// Any unit other than eMetric is formatted as mils.
    /// </summary>
    public static string CoordUnitToString(double c, TUnit u) => u == TUnit.eMetric ? CoordToMMStr(c) : CoordToMilStr(c);

    /// <summary>
    /// Formats in the invariant culture, so the decimal separator is always '.'. For example, 10000
    /// units give 0.0254, which rounds to 0.025 and is shown as "0.025mm".
    /// </summary>
    public static string CoordToMMStr(double n)
    {
        double d = RT_PCBProcs.CoordToMMs(n);
        return TrimZeroes(d.ToString("F" + RT_PCBProcs.MMDigits, System.Globalization.CultureInfo.InvariantCulture)) + "mm";
    }

    /// <summary>
    /// No MMAccuracy step here; the F3 format does the rounding. For example, 15000 units give 1.5,
    /// formatted as "1.500" and shown as "1.5mil".
    /// </summary>
    public static string CoordToMilStr(double n)
    {
        double d = RT_PCBProcs.CoordToMils(n);
        return TrimZeroes(d.ToString("F" + RT_PCBProcs.MilDigits, System.Globalization.CultureInfo.InvariantCulture)) + "mil";
    }

    /// <summary>
    /// Same scaling as RealToMMs, followed by MMAccuracy rounding to three decimals.
    /// </summary>
    public static double CoordToMMs(double c) => MMAccuracy(254.0 / 10000.0 * c / 10000.0);

    public static double CoordToMils(double c) => RealToMils(c);

    /// <summary>
    /// Rounds only the fractional part to three decimals, away from zero on ties, then adds the
    /// integer part back so the sign is kept: 1.23456 gives 1.235 and -1.23456 gives -1.235.
    /// </summary>
    public static double MMAccuracy(double d)
    {
        double intpart = Math.Truncate(d);
        return Math.Round((d - intpart) * kMMAccuracy, MidpointRounding.AwayFromZero) / kMMAccuracy + intpart;
    }

    /// <summary>
    /// Removes every trailing '0' and then one trailing '.', so "12.500" becomes "12.5" and "3.000"
    /// becomes "3". It does not check for a decimal point before stripping, so it relies on the
    /// input having fractional digits, as "F" formats with at least one decimal do.
    /// </summary>
    public static string TrimZeroes(string s) {
        if (string.IsNullOrEmpty(s))
        {
            return s;
        }
        int length = s.Length;
        while (length > 0 && s[length - 1] == '0')
        {
            length--;
        }
        if (length > 0 && s[length - 1] == '.')
        {
            length--;
        }
        return s.Substring(0, length);
    }

    /// <summary>
    /// The first call returns the needed buffer size in characters and the second fills the buffer;
    /// a size of zero or less, which the API returns on failure, gives an empty string.
    /// </summary>
    private static string GetLocaleData(uint locale, uint lcType)
    {
        int bufferLength = GetLocaleInfoW(locale, lcType, null, 0);
        if (bufferLength > 0)
        {
            var locInfo = new StringBuilder(bufferLength);
            GetLocaleInfoW(locale, lcType, locInfo, bufferLength);
            return locInfo.ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// True only when the English language name of the system default locale is exactly Japanese,
    /// Chinese or Korean, ignoring case; an empty lookup result gives false.
    /// </summary>
    public static bool IsLocaleLanguageAsian()
    {
        string language = GetLocaleData(LOCALE_SYSTEM_DEFAULT, LOCALE_SENGLANGUAGE);
        return string.Equals(language, "JAPANESE", StringComparison.OrdinalIgnoreCase)
            || string.Equals(language, "CHINESE", StringComparison.OrdinalIgnoreCase)
            || string.Equals(language, "KOREAN", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns the full path of Melnotro's old PCB *.ini file
    /// </summary>
    public static string GetIniFileName()
    {
        // Joins the application-data folder from the client API and the file name with a single
        // backslash.
        return DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData() + "\\ADVPCB.INI";
    }

    /// <summary>
    /// Uses zero extra digits, so values have three decimals before trimming.
    /// </summary>
    public static string RealUnitToString(double r, TUnit u) => (u == TUnit.eMetric) ? RealToMMString(r, 0) : RealToMilString(r, 0);

    /// <summary>
    /// Unlike CoordToMMStr, this uses RealToMMs with no MMAccuracy step and formats with the
    /// current culture, using MMDigits plus extraDigits decimals.
    /// </summary>
    public static string RealToMMString(double r, int extraDigits)
    {
        double d = RT_PCBProcs.RealToMMs(r);
        return TrimZeroes(d.ToString("F" + (RT_PCBProcs.MMDigits + extraDigits))) + "mm";
    }

    /// <summary>
    /// Formats in the current culture with MilDigits plus extraDigits decimals, then trims trailing
    /// zeros.
    /// </summary>
    public static string RealToMilString(double r, int extraDigits)
    {
        double d = RT_PCBProcs.RealToMils(r);
        return TrimZeroes(d.ToString("F" + (RT_PCBProcs.MilDigits + extraDigits))) + "mil";
    }

    /// <summary>
    /// Returns a short singular name for each listed object kind; any other id returns an empty
    /// string, which ObjectKindsToString skips.
    /// </summary>
    public static String GetStateString_PcbObjectId(RT_PCB.TObjectId id)
    {
        switch (id)
        {
            case RT_PCB.TObjectId.eNoObject: return "No";
            case RT_PCB.TObjectId.eArcObject: return "Arc";
            case RT_PCB.TObjectId.ePadObject: return "Pad";
            case RT_PCB.TObjectId.eViaObject: return "Via";
            case RT_PCB.TObjectId.eTrackObject: return "Track";
            case RT_PCB.TObjectId.eTextObject: return "Text";
            case RT_PCB.TObjectId.eFillObject: return "Fill";
            case RT_PCB.TObjectId.eConnectionObject: return "Connection";
            case RT_PCB.TObjectId.eNetObject: return "Net";
            case RT_PCB.TObjectId.eComponentObject: return "Component";
            case RT_PCB.TObjectId.ePolyObject: return "Poly";
            case RT_PCB.TObjectId.eRegionObject: return "Region";
            case RT_PCB.TObjectId.eComponentBodyObject: return "ComponentBody";
            case RT_PCB.TObjectId.eDimensionObject: return "Dimension";
            case RT_PCB.TObjectId.eCoordinateObject: return "Coordinate";
            case RT_PCB.TObjectId.eClassObject: return "Class";
            case RT_PCB.TObjectId.eRuleObject: return "Rule";
            case RT_PCB.TObjectId.eFromToObject: return "FromTo";
            case RT_PCB.TObjectId.eDifferentialPairObject: return "DifferentialPair";
            case RT_PCB.TObjectId.eViolationObject: return "Violation";
            case RT_PCB.TObjectId.eEmbeddedObject: return "Embedded";
            case RT_PCB.TObjectId.eEmbeddedBoardObject: return "EmbeddedBoard";
            case RT_PCB.TObjectId.eTraceObject: return "Trace";
            case RT_PCB.TObjectId.eSpareViaObject: return "SpareVia";
            case RT_PCB.TObjectId.eBoardObject: return "Board";
            case RT_PCB.TObjectId.eBoardOutlineObject: return "BoardOutline";
            case RT_PCB.TObjectId.eSplitPlaneObject: return "SplitPlane";
        }
        return string.Empty;
    }

    /// <summary>
    /// Walks every TObjectId value in Enum.GetValues order and keeps those in the set, naming each
    /// one and pluralizing when asked. It then sorts the names ordinally and joins them; an empty
    /// set, or one holding only unnamed kinds, gives an empty string.
    /// </summary>
    public static string ObjectKindsToString(RT_PCB.TObjectSet objectKinds, bool plural)
    {
        var strings = new System.Collections.Generic.List<String>();
        foreach (RT_PCB.TObjectId kind in Enum.GetValues(typeof(RT_PCB.TObjectId)))
        {
            if (!objectKinds.ContainsValue(kind))
                continue;
            String s;
            // The polygon kind is handled separately in the plural because the 'y' rule below
            // would turn "Poly" into "Polies".
            if (kind == RT_PCB.TObjectId.ePolyObject && plural)
                s = "Polygons";
            else
            {
                s = RT_PCBProcs.GetStateString_PcbObjectId(kind);
                if (string.IsNullOrEmpty(s))
                    continue;
                if (plural)
                {
                    // Chooses the plural by the last letter: "Class" becomes "Classes", "Via"
                    // becomes "Vias" and "Track" becomes "Tracks".
                    switch (s[s.Length-1])
                    {
                        case 's': // xxx => xxxes:
                            s += "es";
                            break;
                        case 'y': // xxx => xxxies
                            s = s.Substring(0, s.Length-1) + "ies";
                            break;
                        default: // xxx => xxxs
                            s += 's';
                            break;
                    }
                }
            }
            strings.Add(s);
        }

        if (strings.Count == 0)
            return string.Empty;

        // Sort the list alphabetically and join them by ", "
        strings.Sort(StringComparer.Ordinal);
        // For Track, Pad and Via in the plural, the result is "Pads, Tracks, Vias".
        return string.Join(", ", strings);
    }
}
