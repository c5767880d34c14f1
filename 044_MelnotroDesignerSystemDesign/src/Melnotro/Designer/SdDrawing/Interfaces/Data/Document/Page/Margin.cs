namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page
{
    // The margins of a drawing page's sheet (its top, left, bottom and right), which no file of the tree held: written
    // from its callers.
    public class Margin
    {
        public Margin(double top, double left, double bottom, double right)
        {
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
        }

        public double Top { get; }

        public double Left { get; }

        public double Bottom { get; }

        public double Right { get; }
    }
}
