using System.Windows;
using System.Windows.Media;

namespace Melnotro.Designer.Templates.Primitives
{
    /// <summary>
    /// A line from its start to its end point.
    /// </summary>
    public class LineTemplatePrimitive : SheetTemplatePrimitive
    {
        public Point StartPoint { get; set; }

        public Point EndPoint { get; set; }

        public Color Color { get; set; }

        public TemplateLineStyle Style { get; set; }

        public TemplateLineSize Size { get; set; }
    }

    /// <summary>
    /// A rectangle, its border and its fill.
    /// </summary>
    public class RectangleTemplatePrimitive : SheetTemplatePrimitive
    {
        public Color Color { get; set; }

        public TemplateLineSize Size { get; set; }

        public Color FillColor { get; set; }

        public bool IsTransparent { get; set; }
    }

    /// <summary>
    /// An arc of a circle within its rectangle, from its start to its end angle in degrees.
    /// </summary>
    public class ArcTemplatePrimitive : SheetTemplatePrimitive
    {
        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public Color Color { get; set; }

        public TemplateLineSize Size { get; set; }
    }

    /// <summary>
    /// An image file, named relative to the template's folder, shown in its rectangle.
    /// </summary>
    public class ImageTemplatePrimitive : SheetTemplatePrimitive
    {
        public string ImagePath { get; set; }
    }

    /// <summary>
    /// A text in its rectangle, with its font and orientation.
    /// </summary>
    public class LabelTemplatePrimitive : SheetTemplatePrimitive
    {
        public string Text { get; set; }

        public TemplatePrimitiveFont Font { get; set; }

        public TemplatePrimitiveRotation Orientation { get; set; }
    }

    /// <summary>
    /// A label's font.
    /// </summary>
    public class TemplatePrimitiveFont
    {
        public string FontName { get; set; }

        public double Size { get; set; }

        public Color Color { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool StrikeOut { get; set; }

        public bool Underline { get; set; }
    }

    public enum TemplateLineStyle
    {
        Solid,
        Dashed,
        Dotted,
        DashDotted,
    }

    public enum TemplateLineSize
    {
        ZeroSize,
        Small,
        Large,
    }

    public enum TemplatePrimitiveRotation
    {
        Rotate0,
        Rotate90,
        Rotate180,
        Rotate270,
    }
}
