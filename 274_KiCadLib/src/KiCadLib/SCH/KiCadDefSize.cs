/*
 * Constant dimensions for schematic output: a port width, font scaling factors, three pen sizes, a
 * pin name margin, two grid steps, a frame text size, a pixel scale factor and TSize line widths.
 */
using SCH;

namespace KiCadLib.SCH
{
    class KiCadDefSize
    {
        public const int HierarchicalPortWidth = 500000;

        public const double FontSizeFactor = 0.17;
        public const double FontSpacingFactor = 1.5;

        public const int PenSizeSmall = 5;
        public const int PenSizeMedium = 20;
        public const int PenSizeLarge = 50;

        public const int PinNameMargin = 30;

        /// <summary>
        /// OffsetGrid is twice DefaultGrid.
        /// </summary>
        public const int OffsetGrid = 100;
        public const int DefaultGrid = 50;

        public const int DefaultFrameTextSize = 10;

        // It is set to abstact pixel size to INTERNAL UNIT in KiCad.
        public const double PixelScaleFactor = 3.3333333333333335;

        public const TSize SheetSymbolLineWidth = TSize.eSmall;

        public const TSize WireLineWidth = TSize.eSmall;
        public const TSize WireNetWidth = TSize.eSmall;
        /// <summary>
        /// Bus and frame lines use eZeroSize; every other stroke width here is eSmall.
        /// </summary>
        public const TSize WireBusWidth = TSize.eZeroSize;
        public const TSize WireToBusEntryLineWidth = TSize.eSmall;
        public const TSize BusToBusEntryLineWidth = TSize.eSmall;

        public const TSize PortBorderLineWidth = TSize.eSmall;
        public const TSize HierPortBorderLineWidth = TSize.eSmall;

        public const TSize FrameLineWidth = TSize.eZeroSize;
    }
}
