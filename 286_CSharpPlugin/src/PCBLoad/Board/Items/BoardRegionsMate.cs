namespace CSharpPlugin.PCBLoad.Board.Items
{
    /// <summary>
    ///     Represents a unique pair of board regions with a pair of points at which they are closest.
    /// </summary>
    public class BoardRegionsMate
    {
        /// <summary>
        /// The constructor argument order (regions first, then points) differs from the property
        /// order.
        /// </summary>
        public BoardRegionsMate(int regionA, int regionB, BoardPoint point1, BoardPoint point2)
        {
            Point1 = point1;
            Point2 = point2;
            RegionAInternalUID = regionA;
            RegionBInternalUID = regionB;
        }

        /// <summary>
        ///     Point on the first region.
        /// </summary>
        public BoardPoint Point1 { get; set; }

        /// <summary>
        ///     Point on the second region.
        /// </summary>
        public BoardPoint Point2 { get; set; }

        /// <summary>
        ///     Internal UID of the first region.
        /// </summary>
        public int RegionAInternalUID { get; set; }

        /// <summary>
        ///     Internal UID of the second region.
        /// </summary>
        public int RegionBInternalUID { get; set; }
    }
}
