/*
 * Holds page and print layout settings with their starting values; each new BomExportConfiguration
 * starts with one of these as its PageOptions.
 */
namespace Melnotro.BOM.Export
{
    internal sealed class PageOptions : IBomPageOptions
    {
        /// <summary>
        /// Properties without an initializer start at their type's default: PrintKind's zero value,
        /// offsets of 0 and both flags false.
        /// </summary>
        public PrintKind PrintKind { get; set; }
        public int LeftOffset { get; set; }
        public int TopOffset { get; set; }
        public bool PaperIndexUnknown { get; set; }
        public bool SkipColorCheck { get; set; }
        public bool CenterHorizontal { get; set; } = true;
        public bool CenterVertical { get; set; } = true;
        public double PrintScale { get; set; } = 1.0;
        public double XCorrection { get; set; } = 1.0;
        public double YCorrection { get; set; } = 1.0;
        public PrintScaleMode PrintScaleMode { get; set; } = PrintScaleMode.Paginated;
        /// <summary>
        /// No setter checks its value, so zero, negative or out-of-range numbers are stored as
        /// given.
        /// </summary>
        public int BorderSize { get; set; } = 5000000;
        public Orientation Orientation { get; set; } = Orientation.Portrait;
        public int PaperLength { get; set; } = 1000;
        public int PaperWidth { get; set; } = 1000;
        public int PaperSource { get; set; } = 7;
        public int Scale { get; set; } = 100;
        public PrintQuality PrintQuality { get; set; } = PrintQuality.Medium;
        public int MediaType { get; set; } = 1;
        public int DitherType { get; set; } = 10;
        public string PaperKind { get; set; } = "A4";
        public int PaperIndex { get; set; } = 9;
    }
}
