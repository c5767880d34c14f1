using RT_Outputs;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>A rectangle by its edges, in double precision: a hyperlink's region on the host's page.</summary>
    public class RectangleD : IRectangleD
    {
        public RectangleD(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }

        public double GetLeft() => Left;
        public double GetTop() => Top;
        public double GetRight() => Right;
        public double GetBottom() => Bottom;
    }
}
