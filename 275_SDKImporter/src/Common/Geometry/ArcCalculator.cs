namespace SDKImporter.Common.Geometry
{
    /// <summary>
    /// Works out an arc's values from its points: its center is the arc's center point.
    /// </summary>
    internal class ArcCalculator
    {
        public ArcCalculator(Arc arc)
        {
            Center = new CoordPoint(arc.Center.X, arc.Center.Y);
        }

        public CoordPoint Center { get; private set; }
    }
}
