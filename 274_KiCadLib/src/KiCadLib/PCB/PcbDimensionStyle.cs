/*
 * Optional style values for a dimension: thickness, arrow length, text position mode, extension
 * height and offset, and text alignment.
 */
namespace KiCadLib.PCB
{
    internal class PcbDimensionStyle
    {
        public double? Thickness { get; set; }
        public double? ArrowLength { get; set; }
        public int? TextPositionMode { get; set; }
        public double? ExtensionHeight { get; set; }
        public double ?ExtensionOffset { get; set; }
        public bool? KeepTextAligned { get; set; }
    }
}
