/*
 * Holds a painter's zoom, viewport and derived draw transform, along with display, export and
 * color-override flags. Assigning VirtualRect or ZoomFactor rebuilds DrawTransform as an
 * InvertYTransform anchored at VirtualRect's left and top at the current zoom. Until one of them
 * is assigned, DrawTransform is null and the coordinate helpers return their input unchanged.
 * ZoomFactor is clamped unless IsMetaFile is already true, so IsMetaFile must be set before the
 * zoom. Handle hit tests compare points after both have been transformed.
 */
using System.Drawing;
using Melnotro.GeometryMaker;
using Rt_Util;
using Rt_Schematic;

namespace Melnotro.Sch.Painter
{
    public class SchPainterSettings
    {
        /// <summary>
        /// These are float literals widened to double, so the stored values are not exactly the
        /// written decimals.
        /// </summary>
        private const double DefaultMaxZoomFactor = 0.00064f;
        private const double DefaultMinZoomFactor = 1.2e-6f;
        /// <summary>
        /// IsPointOnHandle accepts points within HandleBoxOffset - 1 = 3 transformed units on each
        /// axis, which makes a 7-unit-wide square.
        /// </summary>
        private const double HandleBoxOffset = 4;

        private TMyRect virtualRect;
        /// <summary>
        /// Starts at the maximum zoom. DrawTransform stays null until VirtualRect or ZoomFactor is
        /// assigned.
        /// </summary>
        private double zoomFactor = DefaultMaxZoomFactor;

        public IDrawTransform DrawTransform { get; private set; }
        /// <summary>
        /// Built once at the default maximum zoom. It ignores later VirtualRect and ZoomFactor
        /// changes; SchPainterContext.Init gives it to a newly created GeometryMaker.
        /// </summary>
        public IDrawTransform DefaultDrawTransform { get; } = new InvertYTransform(new System.Windows.Point(0, 100000000), DefaultMaxZoomFactor);

        public TMyRect VirtualRect
        {
            get => virtualRect;
            set
            {
                virtualRect = value;
                UpdateDrawTransform();
            }
        }
        public TMyRect VirtualWorld { get; set; }

        public int HorizontalSysFontId { get; set; }
        public int VerticalSysFontId { get; set; }

        public double ZoomFactor
        {
            get => zoomFactor;
            set
            {
                // IsMetaFile is read only at assignment, so setting it afterwards does not
                // re-clamp. For example, 0.001 on a non-metafile becomes 0.00064, and 1e-7 becomes
                // 1.2e-6.
                if (IsMetaFile)
                    zoomFactor = value;
                else if (value < DefaultMinZoomFactor)
                    zoomFactor = DefaultMinZoomFactor;
                else if (value > DefaultMaxZoomFactor)
                    zoomFactor = DefaultMaxZoomFactor;
                else zoomFactor = value;
                UpdateDrawTransform();
            }
        }

        public double MaxZoomFactor { get; set; } = DefaultMaxZoomFactor;
        public double MinZoomFactor { get; set; } = DefaultMinZoomFactor;

        public Basic.TCoordRect ClipRectangle { get; set; }

        public bool Optimized { get; set; }
        public bool DrawComments { get; set; }
        public bool DrawFullDetail { get; set; }
        public bool DisplaySelections { get; set; } = true;
        public bool PaintWaterMark { get; set; } = true;
        public bool DisplayErrors { get; set; } = true;
        public bool DrawWorkspace { get; set; } = true;

        public TPaintColorMode PaintColorMode { get; set; }

        public bool IsMetaFile { get; set; }
        public bool IsExport { get; set; }
        public bool IsMultiVariantExport { get; set; }
        public bool IsPdfExport { get; set; }

        public bool Inverted { get; set; }
        public bool Thickened { get; set; }

        public Color SurfaceColor { get; set; } = ColorManager.SheetArea;

        public bool OverrideColors { get; set; }
        public Color OveridePinColor { get; set; }
        public Color OverideLineColor { get; set; }
        public Color OverideAreaColor { get; set; }
        public int FilteredObjectsBlend { get; set; } = 75;
        public bool Emphasize { get; set; }
        public string VariantId { get; set; }
        public bool OverideVariant { get; set; }

        public double ApplyCoordX(double value)
        {
            // Only x is returned, computed with y set to 0. With no DrawTransform, the value comes
            // back unchanged.
            double x = value, y = 0;
            DrawTransform?.ApplyCoordXY(ref x, ref y);
            return x;
        }

        public double ApplyCoordY(double value)
        {
            double x = 0, y = value;
            DrawTransform?.ApplyCoordXY(ref x, ref y);
            return y;
        }

        public bool IsPointOnHandle(int handleX, int handleY, int pointX, int pointY)
        {
            double x1 = ApplyCoordX(pointX), y1 = ApplyCoordY(pointY);
            double x2 = ApplyCoordX(handleX), y2 = ApplyCoordY(handleY);
            // For example, a handle transformed to (100,100) accepts a point at (103,97) but
            // rejects one at (104,100).
            if ((x1 >= x2 - HandleBoxOffset + 1) && (x1 <= x2 + HandleBoxOffset - 1)
                && (y1 >= y2 - HandleBoxOffset + 1) && (y1 <= y2 + HandleBoxOffset - 1))
                return true;
            return false;
        }

        public bool IsPointOnHandle(Point handle, int pointX, int pointY)
        {
            return IsPointOnHandle(handle.X, handle.Y, pointX, pointY);
        }

        private void UpdateDrawTransform()
        {
            // Creates a new transform object on each change, so a reference taken earlier keeps
            // the old mapping.
            DrawTransform = new InvertYTransform(new System.Windows.Point(VirtualRect.Left, VirtualRect.Top), ZoomFactor);
        }
    }
}
