using Basic;

namespace PCB
{
    /// <summary>
    /// The host's board rectangle as a reference object: callers widen it in place. Left, Bottom,
    /// Right and Top are also read as X1, Y1, X2, Y2 and Lx, Ly, Hx, Hy, as in TCoordRect.
    /// </summary>
    public class CoordRect
    {
        public CoordRect()
        {
        }

        public CoordRect(TCoordRect rect)
        {
            Left = rect.Left;
            Bottom = rect.Bottom;
            Right = rect.Right;
            Top = rect.Top;
        }

        public int Left { get; set; }
        public int Bottom { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }

        public int X1 { get => Left; set => Left = value; }
        public int Y1 { get => Bottom; set => Bottom = value; }
        public int X2 { get => Right; set => Right = value; }
        public int Y2 { get => Top; set => Top = value; }

        public int Lx => Left;
        public int Ly => Bottom;
        public int Hx => Right;
        public int Hy => Top;

        public static implicit operator CoordRect(TCoordRect rect) => new CoordRect(rect);
    }
}
