namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>Space kept around a cell's content, in millimetres: left, right, top, bottom.</summary>
    public class Margins
    {
        public Margins(float left, float right, float top, float bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public float Left { get; }
        public float Right { get; }
        public float Top { get; }
        public float Bottom { get; }
        public float Horizontal => Left + Right;
        public float Vertical => Top + Bottom;
    }
}
