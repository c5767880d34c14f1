/*
 * Text geometry with content, size, stroke width, angle, italic, justification and flip. Its
 * bounding rectangle spans Width in x and Height in y from Pt. Equality compares the string and
 * the size. Rotating or moving shifts only the anchor point Pt.
 */
namespace KiCadLib.PCB
{
    internal class Text : Geometry
    {
        public string String { get; set; }
        public double? Width { get; set; } // can be undefined because of hidden text
        public double? Height { get; set; }
        public double? StrokeWidth { get; set; }
        public double? TextAngle { get; set; }
        public TextItalic Italic { get; set; }
        public TextJustify Justify { get; set; }
        public TextFlip Flip { get; set; }

        public override CoordRect Rect()
        {
            // Hidden text may have no width, and then it has an empty rectangle.
            if (!this.Width.HasValue)
                return new CoordRect();
            // Height must have a value whenever Width does, or .Value throws. For example, Pt
            // (10,5) with Width 4 and Height 2 passes 10, 14, 7, 5.
            return new CoordRect(Pt.X, Pt.X + this.Width.Value, Pt.Y + this.Height.Value, Pt.Y);
        }

        public override bool ShapeEquals(Geometry geometry)
        {
            Text text = geometry as Text;
            if (text == null)
                return false;
            // Angle, stroke width and style are not compared, and two null sizes count as equal.
            if (this.String != text.String)
                return false;
            if (this.Width != text.Width)
                return false;
            if (this.Height != text.Height)
                return false;
            return true;
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            // Only the anchor moves; TextAngle is left unchanged.
            Pt.RotateAboutPoint(center, angleInDegrees);
        }

        public override Geometry CreateInstance()
        {
            return new Text();
        }

        public override void CopyFrom(Geometry geometry)
        {
            Text srcText = geometry as Text;
            if (srcText == null)
                return;
            base.CopyFrom(srcText);
            this.String = srcText.String;
            this.Width = srcText.Width;
            this.Height = srcText.Height;
            this.StrokeWidth = srcText.StrokeWidth;
            this.Italic = srcText.Italic;
            this.TextAngle = srcText.TextAngle;
            this.Justify = srcText.Justify;
            this.Flip = srcText.Flip;
        }

        public override void MoveBy(double x, double y)
        {
            Pt.MoveBy(x, y);
        }
    }
}
