/*
 * Collects SVG and XML text fragments as composite format strings, covering the document header,
 * groups, clip paths, shapes, text, images, stroke styles and pattern definitions. Numbered
 * placeholders mark the values to be supplied in order. Attribute fragments such as Fill, PenWidth
 * and RectCorners begin with a space so they can be appended directly after another attribute or
 * into an element's trailing slots.
 */
using System.IO;

namespace Melnotro.GeometryMaker.SVG
{
    public static class SvgConsts
    {
        public const string MetaInfo = "version=\"1.1\" xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\"";

        public const string LineStyle = "stroke-linecap=\"round\" stroke-linejoin=\"round\" fill=\"none\"";

        public const string XmlHeader = "<?xml version=\"1.0\"  encoding=\"UTF-8\" standalone=\"no\"?>";

        /// <summary>
        /// Slots {2} and {3} take width and height, and {4} takes the data-doc-id value.
        /// </summary>
        public const string DocHeader = "<svg {0} {1} width=\"{2}\" height=\"{3}\" data-doc-id=\"{4}\"  data-doc-ver=\"2\">";

        public const string DocFooter = "</svg>";

        public const string Scene = "scene";

        public const string DataAttribute= "data-{0} = \"{1}\"";

        public const string GroupHeader = "<g id = \"{0}\"{1}>";
        public const string VariantGroupHeader = "<g data-variant-id=\"{0}\"{1}>";

        /// <summary>
        /// {0} numbers the clip path id that ClipUrl references with the same number, e.g. 3 gives
        /// ClipRect3; {1} to {4} give x, y, width and height. The group stays open until
        /// GroupFooter.
        /// </summary>
        public const string ClipGroupHeader = "<g> <clipPath id = \"ClipRect{0}\"> <rect x = \"{1}\" y=\"{2}\" width=\"{3}\" height=\"{4}\"/></clipPath>";

        public const string GroupFooter = "</g>";

        public const string Line = "<line x1=\"{0}\" y1=\"{1}\" x2=\"{2}\" y2=\"{3}\"{4}/>";

        /// <summary>
        /// Slots {4}, {5} and {6} take appended attribute fragments, which need no separator
        /// because each begins with a space.
        /// </summary>
        public const string Rect = "<rect x = \"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\"{4}{5}{6}/>";
        public const string RectCorners = " rx=\"{0}\" ry=\"{1}\"";
        public const string Fill = " fill=\"{0}\" fill-opacity=\"{1}\"";

        /// <summary>
        /// {8} is the text content; xml:space preserve keeps its spaces intact.
        /// </summary>
        public const string Text = "<text {0} x = \"{1}\" y=\"{2}\" font-size=\"{3}px\" font-family=\"{4}\" fill=\"{5}\" {6} {7} xml:space=\"preserve\">{8}</text>";
        public const string ClipUrl = "clip-path=\"url(#ClipRect{0})\"";

        public const string Polygon = "<polygon points = \"{0}\"{1}{2}/>";
        public const string Points = "{0},{1}";

        /// <summary>
        /// SVG arc path: move to {0},{1}, then arc with radii {2},{3}, no axis rotation, large-arc
        /// flag {4} and sweep flag 1, ending at {5},{6}.
        /// </summary>
        public const string ArcPath = "M{0},{1} A{2},{3} 0 {4},1 {5},{6}";

        public const string Path = "<path{0} {1} d=\"{2}\"/>";

        public const string Ellipse = "<ellipse cx=\"{0}\" cy=\"{1}\" rx=\"{2}\" ry=\"{3}\" {4}/>";

        /// <summary>
        /// Data URI prefix; base64 PNG bytes are appended, and the result fits Image's xlink:href
        /// slot {4}.
        /// </summary>
        public const string Png = "data:image/png;base64,";
        public const string Image = "<image x = \"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\" xlink:href=\"{4}\"/>";

        public const string ColorPrefix = "#";
        /// <summary>
        /// Writes two uppercase hex digits per value, so 10 becomes 0A after ColorPrefix.
        /// </summary>
        public const string HexFormat = "X2";

        /// <summary>
        /// Keeps a 0.5px stroke that vector-effect stops from scaling with transforms; {0} is the
        /// colour.
        /// </summary>
        public const string NonScalingPen  = " stroke=\"{0}\" stroke-width=\"0.5px\" vector-effect=\"non-scaling-stroke\"";

        public const string PenWidth = " stroke=\"{0}\" stroke-width=\"{1}px\"";

        /// <summary>
        /// A single dash length repeats as on and off, so 4 means 4 drawn and 4 gaps; odd lists
        /// such as 4 2 2 repeat whole.
        /// </summary>
        public const string StrokeDash = " stroke-dasharray=\"4\"";
        public const string StrokeDot = " stroke-dasharray=\"2\"";
        public const string StrokeDashDot = " stroke-dasharray=\"4 2\"";
        public const string StrokeDashDotDot = " stroke-dasharray=\"4 2 2\"";

        /// <summary>
        /// Butt caps keep custom dash lengths exact, since the round caps from LineStyle would
        /// extend each dash.
        /// </summary>
        public const string StrokeDashCustom = " stroke-linecap=\"butt\" stroke-dasharray=\"{0}\"";

        public const string TextDecorations = "text-decoration=\"{0}\"";
        public const string Underline = "underline";
        public const string Strikout = "line-through";

        public const string Delimiter = " ";
        public const string Bold = "font-weight=\"bold\"";

        public const string Italic = "font-style=\"italic\"";

        public const string Rotate = "transform= \"rotate({0} {1} {2})\"";

        public const string DefsOpen = "<defs>";
        public const string DefsClose = "</defs>";

        public const string PatternName = "pattern{0}";
        /// <summary>
        /// Refers to a pattern by id, e.g. PatternName with 2 gives pattern2, used as
        /// url(#pattern2).
        /// </summary>
        public const string PatternFill = " fill=\"url(#{0})\"";
        /// <summary>
        /// args: {name}, pattern.Width, pattern.Height, Width, Height;
        /// </summary>
        public const string PatternHeader = "<pattern id=\"{0}\" x=\"0\" y=\"0\" width=\"{1}\" height=\"{2}\" patternUnits=\"userSpaceOnUse\" viewBox=\"0 0 {3} {4}\">";
        public const string PatternFooter = "</pattern>";
    }
}
