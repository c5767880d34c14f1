/*
 * A PenInfo that keeps a double-valued WPF dash pattern and caches its WPF Pen. The static
 * ToWpfPen uses that cached pen for a WpfPenInfo and builds a new pen for any other PenInfo. Every
 * pen gets a solid brush of the pen colour, the zoomed width as thickness, round start and end
 * caps, flat dash caps and a miter limit of 10.
 */
using Melnotro.GeometryMaker;
using System;
using System.Drawing;
using System.Windows.Media;
using SharpDX.Mathematics.Interop;
using SharpDX.Win32;
using System.Security.Policy;
using Melnotro.Designer.SimulationGraphing.UI.Rendering;
using System.Windows.Media.Media3D;
using SharpDX.Direct2D1;
using Color = System.Drawing.Color;
using Pen = System.Windows.Media.Pen;
using DashStyle = System.Windows.Media.DashStyle;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;

namespace Melnotro.Designer.SystemDesign.Implementation.Rendering.GeometryMaker;

internal class WpfPenInfo : PenInfo
{
    private double[] wpfDashPattern;
    private float[] dashPattern;

    public WpfPenInfo(Color color, double width, DashStyleInfo style, float minWidth, bool thickened = false) : base(color, width, style, minWidth, thickened)
    {
    }

    public override float[] DashPattern
    {
        get
        {
            // The float pattern is converted lazily from WpfDashPattern and cached until
            // WpfDashPattern is set again.
            if (dashPattern == null && WpfDashPattern != null)
                dashPattern = Array.ConvertAll(WpfDashPattern, x => (float)x);

            return dashPattern;
        }
        // The dash pattern can only be set through WpfDashPattern.
        set => throw new NotSupportedException();
    }

    public double[] WpfDashPattern
    {
        get => wpfDashPattern;
        set
        {
            wpfDashPattern = value;
            dashPattern = null;
        }
    }

    private Pen wpfPen;
    private Pen ToWpfPen()
    {
        // The pen is built on first use and then reused, so later property changes do not reach
        // it.
        return wpfPen ??= CreateWpfPen(this);
    }

    public static Pen ToWpfPen(PenInfo pen)
    {
        if (pen is WpfPenInfo wpfPenInfo)
            return wpfPenInfo.ToWpfPen();
        
        return CreateWpfPen(pen);
    }

    private static Pen CreateWpfPen(PenInfo pen)
    {
        var wpfPen = CreateBaseWpfPen(pen);

        // Only patterns with more than one entry are used, and the zoomed width is passed as the
        // dash offset.
        if (pen.DashPattern is {Length: > 1})
        {
            var dashPattern = Array.ConvertAll(pen.DashPattern, x=>(double)x);
            wpfPen.DashStyle = new DashStyle(dashPattern, pen.ZoomedWidth);
        }

        return wpfPen;
    }

    private static Pen CreateWpfPen(WpfPenInfo pen)
    {
        var wpfPen = CreateBaseWpfPen(pen);

        // Any non-null WPF pattern is applied, whatever its length.
        if (pen.WpfDashPattern != null)
        {
            wpfPen.DashStyle = new DashStyle(pen.WpfDashPattern, pen.ZoomedWidth);
        }

        return wpfPen;
    }

    private static Pen CreateBaseWpfPen(PenInfo pen)
    {
        var wpfPen = new Pen
        {
            Brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(pen.Color.A, pen.Color.R, pen.Color.G, pen.Color.B)),
            Thickness = pen.ZoomedWidth,
            LineJoin = ConvertLineJoin(pen.LineJoin),
            StartLineCap = PenLineCap.Round,
            EndLineCap = PenLineCap.Round,
            DashCap = PenLineCap.Flat,
            MiterLimit = 10
        };
        return wpfPen;
    }

    private static PenLineJoin ConvertLineJoin(LineJoin lineJoin)
    {
        // Miter and MiterOrBevel map to Miter, and Bevel maps to Bevel. Every other value becomes
        // Round.
        return lineJoin switch
        {
            LineJoin.Miter or LineJoin.MiterOrBevel => PenLineJoin.Miter,
            LineJoin.Bevel => PenLineJoin.Bevel,
            _ => PenLineJoin.Round
        };
    }
}
