using RT_PCB;

namespace PCB
{
    /// <summary>
    /// The host's board point as a reference object, read as X and Y (TCoordPoint's x and y); it
    /// converts to and from TCoordPoint where the interfaces take or give one.
    /// </summary>
    public class CoordPoint
    {
        public CoordPoint()
        {
        }

        public CoordPoint(TCoordPoint point)
        {
            X = point.x;
            Y = point.y;
        }

        public int X { get; set; }
        public int Y { get; set; }

        public static implicit operator CoordPoint(TCoordPoint point) => new CoordPoint(point);

        public static implicit operator TCoordPoint(CoordPoint point) => new TCoordPoint { x = point.X, y = point.Y };
    }
}
