namespace KiCadLib.SCH
{
    /// <summary>
    /// Represents a polyline with optional line and fill style
    /// similar to the <see cref="SchPolygon"/> but not closed.
    /// </summary>
    internal class SchLine : SchItemBase
    {
        #region Properties

        public PtList Points { get; set; }

        /// <summary>
        /// The type separates symbol graphics (NOTES) from sheet wires and buses; new lines default
        /// to NOTES.
        /// </summary>
        public WireType Type { get; set; }

        // KiCad v6
        public StrokeBase Stroke { get; set; }

        #endregion

        public enum WireType
        {
            NOTES,  // Represents a line within a SchSymbol
            WIRE,   // Represents a line outside of a SchSymbol (within a schematic sheet only)
            BUS,    // Represents a bus line outside of a SchSymbol(within a schematic sheet only)
        }

        public SchLine()
        {
            Points = new PtList();
            Type = WireType.NOTES;
            // Stroke stays null for data without v6 stroke information, so any reader must check
            // for null first.
            Stroke = null;
        }
    }
}
