// Stand-in for the Barcoder library (see the README's stand-ins table): only what the tree calls.
namespace Barcoder
{
    /// <summary>A two-dimensional code: its size in modules and whether a module is dark.</summary>
    public interface IBarcode
    {
        /// <summary>Width (X) and height (Y) in modules.</summary>
        Point Bounds { get; }

        bool At(int x, int y);
    }

    public struct Point
    {
        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }

        public int Y { get; }
    }
}
