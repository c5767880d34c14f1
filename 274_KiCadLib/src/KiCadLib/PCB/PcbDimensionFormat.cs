namespace KiCadLib.PCB
{
    /// <summary>
    /// Number formatting for a dimension label; null fields mean not given in the file.
    /// </summary>
    internal class PcbDimensionFormat
    {
        public enum UnitFormatType
        {
            NoUnit = 0, // short form
            Unit = 1,   // short form with units
            ParenthUnits = 2    // long form with units
        }

        public enum UnitsType
        {
            Inches = 0, // Inch
            Mils = 1,   // Mils
            Millimeters = 2,    // Millimeters
            /// <summary>
            /// Automatic picks millimeters or mils.
            /// </summary>
            Automatic = 3       // Millimeters or Mils
        }

        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public UnitsType? Units { get; set; }
        public UnitFormatType? Format { get; set; }
        public int? Precision { get; set; }
    }
}
