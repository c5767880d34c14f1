namespace SDKImporter.Common.Geometry
{
    /// <summary>
    /// A point of the importers' geometry, in the source file's units.
    /// </summary>
    public class CoordPoint
    {
        public double X { get; set; }
        public double Y { get; set; }

        public CoordPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public CoordPoint DeepCopy()
        {
            return new CoordPoint(X, Y);
        }
    }
}
