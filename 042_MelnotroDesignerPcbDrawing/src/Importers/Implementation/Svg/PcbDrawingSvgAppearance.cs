/*
 * Writes SVG fragments for the page contour and for hatch fill patterns. DrawPageContour emits a
 * white rectangle with a thin black border. WriteFillPattern writes onto an element the caller has
 * already opened: the 2×2 tile rect, a patternTransform, an optional background rectangle and the
 * hatch lines from WriteFillPatternPath. It returns the writer so the caller can close that
 * element.
 */
using System;
using System.Windows;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg
{
    static class PcbDrawingSvgAppearance
    {
        const double PageContourLineWidth = 0.5;
        const double PatternSvgToScreenFitMagicFactor = 1.35;
        static readonly System.Windows.Media.Color PageContourColor = System.Windows.Media.Color.FromRgb(0, 0, 0);

        public static void DrawPageContour(SvgWriter writer, Rect rect)
        {
            writer.WriteStartRectangle(rect)
                .WriteAttributeLineStyle(PageContourColor, PageContourLineWidth)
                .WriteAttributeFill(System.Windows.Media.Colors.White)
                .CloseElement();
        }

        public static SvgWriter WriteFillPattern(SvgWriter writer, Contracts.FillStyle fillStyle)
        {
            var patternDimensions = new Rect(0, 0, 2, 2);

            writer.WriteAttributeRect(patternDimensions);
            // The tile is 2 units wide, so the spacing scale is halved before the fit factor: a
            // scale of 4 gives 2 × 1.35 = 2.7. The rotation is negated.
            WritePatternTransform(writer, fillStyle.HatchSpacingScale / 2.0 * PatternSvgToScreenFitMagicFactor, -fillStyle.Rotation);

            // A fully transparent background adds no rectangle.
            if (fillStyle.HatchBackColor.A != 0)
            {
                writer.WriteStartRectangle(patternDimensions);
                writer.WriteAttributeFill(fillStyle.HatchBackColor);
                writer.CloseElement();
            }

            switch (fillStyle.Pattern)
            {
                // The main diagonal plus two parallels through the tile's other two corners, so
                // stripes join across tiles; patterns other than these two add no lines.
                case Contracts.FillPattern.Diagonal:
                    writer.WriteFillPatternPath("M -1,1 1,3", fillStyle);
                    writer.WriteFillPatternPath("M 1,-1 3,1", fillStyle);
                    writer.WriteFillPatternPath("M 0,0 2,2", fillStyle);
                    break;
                case Contracts.FillPattern.CrossHatch:
                    writer.WriteFillPatternPath("M 0,2 2,0", fillStyle);
                    writer.WriteFillPatternPath("M 0,0 2,2", fillStyle);
                    break;
            }

            return writer;
        }

        static void WriteFillPatternPath(this SvgWriter writer, string path, Contracts.FillStyle fillStyle)
        {
            // A scale near zero is treated as 1 to avoid dividing by it; dividing offsets the
            // scaling patternTransform applies to strokes: thickness 0.2 at scale 4 gives 0.05,
            // then 0.0675.
            double spacingScale = Math.Abs(fillStyle.HatchSpacingScale) > 1e-12 ? fillStyle.HatchSpacingScale : 1.0;
            double lineThicknessInPattern = fillStyle.HatchLineThickness / spacingScale;

            writer.WriteStartPath(path);
            writer.WriteAttributeLineStyle(fillStyle.Color, lineThicknessInPattern * PatternSvgToScreenFitMagicFactor);
            writer.WriteAttributeFill(fillStyle.HatchBackColor);
            writer.CloseElement();
        }

        private static void WritePatternTransform(SvgWriter writer, double scale, double rotationDegrees)
        {
            string angleString = rotationDegrees.ToSvgString();
            string scaleString = scale.ToSvgString();
            writer.WriteAttributeString("patternTransform", $"rotate({angleString}) scale({scaleString} {scaleString})");
        }
    }
}
