namespace KiCadLib
{
    /// <summary>
    /// A point of the KiCad model, in the file's units.
    /// </summary>
    class CoordPoint
    {
        public CoordPoint()
        {
        }

        public CoordPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }

        public CoordPoint DeepCopy() => new CoordPoint(X, Y);
    }
}
