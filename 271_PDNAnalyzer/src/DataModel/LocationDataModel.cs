/*
 * Value-type integer X, Y position whose equality and hash both use the two coordinates.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel
{
    public struct LocationDataModel : IPrimitiveLocationDataModel
    {
        public LocationDataModel(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }

        public int Y { get; set; }

        public bool Equals(LocationDataModel other)
        {
            return X == other.X && Y == other.Y;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // For example, (1, 2) hashes to 397 ^ 2 = 399, and unchecked lets a large X wrap
                // even under checked compilation.
                return (X * 397) ^ Y;
            }
        }
    }
}
