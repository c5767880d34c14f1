/*
 * Converts the host's page measurements into millimetre-based GDI+ drawing and back into pixel
 * hyperlink regions. The constructor derives the drawable page size from the printing area in
 * mils, minus a 10 mm margin on each side. PrepareGraphics gives a Graphics on the target DC whose
 * origin sits at the margin, and ScaleHyperlinks maps report-space rectangles onto the same pixel
 * grid.
 */
using EDP;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Melnotro.ProjectHistory.Export.Report;

namespace Melnotro.ProjectHistory.Export
{
    public class RendererSettings
    {
        public RendererSettings(IntPtr hDC, InputValues inputValues)
        {
            DC = hDC;
            InputValues = inputValues;

            using (var graphics = Graphics.FromHdc(new IntPtr(inputValues.ReferenceDC)))
            {
                ConfigureGraphicsRendering(graphics);

                LeftMargin = PageMargin;
                TopMargin = PageMargin;
                // Mils times 0.0254 gives millimetres, and 20 removes both margins. For example
                // 11693 mils is about 297.0 mm, which leaves 277 mm.
                PageWidth = inputValues.MilsPrintingWidth * 0.0254 - 20.0;
                PageHeight = inputValues.MilsPrintingHeight * 0.0254 - 20.0;
            }
        }

        public static void ConfigureGraphicsRendering(Graphics graphics)
        {
            graphics.PageUnit = GraphicsUnit.Millimeter;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
        }

        IntPtr DC { get; }

        InputValues InputValues { get; }

        public double PageHeight { get; }

        public double PageWidth { get; }

        double LeftMargin { get; }

        double TopMargin { get; }

        public Graphics PrepareGraphics()
        {
            var graphics = Graphics.FromHdc(DC);
            ConfigureGraphicsRendering(graphics);
            // The ratio of the requested pixels per inch to the device's DPI, so drawing in
            // millimetres lands at the resolution described by InputValues.
            double scaleX = (double)InputValues.PixelsPerInchX / (double)graphics.DpiX;
            double scaleY = (double)InputValues.PixelsPerInchY / (double)graphics.DpiY;
            // The translation comes before the scale, so the margin offset itself is also scaled.
            graphics.TranslateTransform(Convert.ToSingle(LeftMargin * scaleX), Convert.ToSingle(TopMargin * scaleY));
            graphics.ScaleTransform(Convert.ToSingle(scaleX), Convert.ToSingle(scaleY));
            return graphics;
        }

        /// <summary>
        /// Regions are taken to be millimetres measured from the margin origin. At 300 PPI, kx is
        /// about 11.81 pixels per millimetre, so the 10 mm margin is about 118 pixels and a left
        /// edge at 5 mm maps to about 177. A null list is returned as null.
        /// </summary>
        public LocatedHyperlinkList ScaleHyperlinks(LocatedHyperlinkList hyperlinks)
        {
            if (hyperlinks == null)
            {
                return null;
            }

            var kx = InputValues.PixelsPerInchX / 0.0254 / 1000;
            var ky = InputValues.PixelsPerInchY / 0.0254 / 1000;

            var left = LeftMargin * kx;
            var top = TopMargin * ky;

            var result = new LocatedHyperlinkList();

            foreach (var hyperlink in hyperlinks)
            {
                var sourceRect = hyperlink.Region;
                var resultRect = new RectangleD(
                    left + sourceRect.Left * kx,
                    top + sourceRect.Top * ky,
                    left + sourceRect.Right * kx,
                    top + sourceRect.Bottom * ky);

                result.Add(new LocatedHyperlink(hyperlink.Hyperlink, resultRect));
            }

            return result;
        }
        public const double PageMargin = 10.0;
    }
}
