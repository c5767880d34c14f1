namespace KiCadLib.SCH
{
    /// <summary>
    /// Represents a rectangle with optional line and fill style.
    /// </summary>
    internal class SchRectangle : SchItemBase
    {
        #region Properties

        /// <summary>
        /// The corners are stored as they are given; nothing here checks that TopLeft really lies
        /// above and left of BottomRight.
        /// </summary>
        public Pt TopLeft { get; set; }

        public Pt BottomRight { get; set; }

        // KiCad v6
        public StrokeBase Stroke { get; set; }

        public FillType Fill { get; set; }

        #endregion
    }
}
