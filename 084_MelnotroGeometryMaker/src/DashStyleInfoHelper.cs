/*
 * Translates the DashStyleInfo enumeration into three forms: a numeric dash/gap array, a GDI+
 * DashStyle and a Direct2D DashStyle. Each conversion falls back to solid for any value it does
 * not match.
 */
namespace Melnotro.GeometryMaker;

public static class DashStyleInfoHelper
{
    /// <summary>
    /// Entries alternate dash and gap lengths; e.g. DashDot {2, 2, 1, 2} is a dash of 2, a gap of
    /// 2, a dot of 1 and a gap of 2. These arrays are shared static instances, so writing into a
    /// returned array changes it for every later caller.
    /// </summary>
    public static readonly double[] DashPatternSolid = { 1 };
    public static readonly double[] DashPatternDash = { 2, 2 };
    public static readonly double[] DashPatternDot = { 1, 2 };
    public static readonly double[] DashPatternDashDot = { 2, 2, 1, 2 };
    public static readonly double[] DashPatternDashDotDot = { 2, 2, 1, 2, 1, 2 };

    public static double[] ToDashPattern(this DashStyleInfo penStyle)
    {
        // Custom has no arm here, so it returns the solid pattern.
        return penStyle switch
        {
            DashStyleInfo.Solid => DashPatternSolid,
            DashStyleInfo.Dash => DashPatternDash,
            DashStyleInfo.DashDot => DashPatternDashDot,
            DashStyleInfo.DashDotDot => DashPatternDashDotDot,
            DashStyleInfo.Dot => DashPatternDot,
            _ => DashPatternSolid
        };
    }

    /// <summary>
    /// Custom maps to GDI+'s Custom style, under which a pen takes its dash lengths from its own
    /// dash pattern rather than from the style.
    /// </summary>
    public static System.Drawing.Drawing2D.DashStyle ToGdiDashStyle(this DashStyleInfo info)
    {
        return info switch
        {
            DashStyleInfo.Solid => System.Drawing.Drawing2D.DashStyle.Solid,
            DashStyleInfo.Dash => System.Drawing.Drawing2D.DashStyle.Dash,
            DashStyleInfo.Dot => System.Drawing.Drawing2D.DashStyle.Dot,
            DashStyleInfo.DashDot => System.Drawing.Drawing2D.DashStyle.DashDot,
            DashStyleInfo.DashDotDot => System.Drawing.Drawing2D.DashStyle.DashDotDot,
            DashStyleInfo.Custom => System.Drawing.Drawing2D.DashStyle.Custom,
            _ => System.Drawing.Drawing2D.DashStyle.Solid
        };
    }

    /// <summary>
    /// Custom maps to Direct2D's Custom style, under which the dash lengths come from the dash
    /// array given with the stroke style.
    /// </summary>
    public static SharpDX.Direct2D1.DashStyle ToDirectXDashStyle(this DashStyleInfo info)
    {
        return info switch
        {
            DashStyleInfo.Solid => SharpDX.Direct2D1.DashStyle.Solid,
            DashStyleInfo.Dash => SharpDX.Direct2D1.DashStyle.Dash,
            DashStyleInfo.Dot => SharpDX.Direct2D1.DashStyle.Dot,
            DashStyleInfo.DashDot => SharpDX.Direct2D1.DashStyle.DashDot,
            DashStyleInfo.DashDotDot => SharpDX.Direct2D1.DashStyle.DashDotDot,
            DashStyleInfo.Custom => SharpDX.Direct2D1.DashStyle.Custom,
            _ => SharpDX.Direct2D1.DashStyle.Solid
        };
    }
}
