/*
 * Holds the input values as twenty plain properties and converts them in three ways. It can copy
 * from any IInputValues, construct from the host's TInputValues record, or convert back to that
 * record through an implicit operator. The record uses its own underscored field names and a
 * pointer-sized ReferenceDC, so each conversion maps the fields one by one and casts the handle.
 * Only eighteen of the twenty values pass through the record, because VectorDevice and
 * FitPrintSizeToDoc are not mapped to or from it.
 */
using RT_Outputs;

namespace EDP
{
    /// <summary>
    /// The input values a .NET output generator works with: set by itself, copied from others, or
    /// from and to the host's record (TInputValues).
    /// </summary>
    public class InputValues : IInputValues
    {
        /// <summary>
        /// Leaves every property at its default: zero for the integers, false for the flags, and
        /// 0.0 for FramesPerSecond.
        /// </summary>
        public InputValues()
        {
        }

        /// <summary>
        /// Copies all twenty values. A null argument throws NullReferenceException on the first
        /// read, before any property is set.
        /// </summary>
        public InputValues(IInputValues values)
        {
            ReferenceDC = values.ReferenceDC;
            PixelsPerInchX = values.PixelsPerInchX;
            PixelsPerInchY = values.PixelsPerInchY;
            PixelPageWidth = values.PixelPageWidth;
            PixelPageHeight = values.PixelPageHeight;
            MilsPageWidth = values.MilsPageWidth;
            MilsPageHeight = values.MilsPageHeight;
            PixelPrintingWidth = values.PixelPrintingWidth;
            PixelPrintingHeight = values.PixelPrintingHeight;
            MilsPrintingWidth = values.MilsPrintingWidth;
            MilsPrintingHeight = values.MilsPrintingHeight;
            OverlapHorizontal = values.OverlapHorizontal;
            OverlapVertical = values.OverlapVertical;
            PixelMarginLeft = values.PixelMarginLeft;
            PixelMarginBottom = values.PixelMarginBottom;
            MilsMarginLeft = values.MilsMarginLeft;
            MilsMarginBottom = values.MilsMarginBottom;
            VectorDevice = values.VectorDevice;
            FitPrintSizeToDoc = values.FitPrintSizeToDoc;
            FramesPerSecond = values.FramesPerSecond;
        }

        /// <summary>
        /// Maps eighteen fields from the record's underscored names. VectorDevice and
        /// FitPrintSizeToDoc are not read, so they stay false.
        /// </summary>
        public InputValues(TInputValues values)
        {
            // The explicit cast is needed because the record holds the handle as a pointer-sized
            // value while this property is a uint. The implicit operator casts it back with
            // (nint).
            ReferenceDC = (uint)values.ReferenceDC;
            PixelsPerInchX = values.PixelsPerInchX;
            PixelsPerInchY = values.PixelsPerInchY;
            PixelPageWidth = values.Pixel_PageWidth;
            PixelPageHeight = values.Pixel_PageHeight;
            MilsPageWidth = values.Mils_PageWidth;
            MilsPageHeight = values.Mils_PageHeight;
            PixelPrintingWidth = values.Pixel_PrintingWidth;
            PixelPrintingHeight = values.Pixel_PrintingHeight;
            MilsPrintingWidth = values.Mils_PrintingWidth;
            MilsPrintingHeight = values.Mils_PrintingHeight;
            OverlapHorizontal = values.OverlapHorizontal;
            OverlapVertical = values.OverlapVertical;
            PixelMarginLeft = values.Pixel_MarginLeft;
            PixelMarginBottom = values.Pixel_MarginBottom;
            MilsMarginLeft = values.Mils_MarginLeft;
            MilsMarginBottom = values.Mils_MarginBottom;
            FramesPerSecond = values.FramesPerSecond;
        }

        /// <summary>
        /// This is the only unsigned value here; it is cast in both record conversions.
        /// </summary>
        public uint ReferenceDC { get; set; }
        public int PixelsPerInchX { get; set; }
        public int PixelsPerInchY { get; set; }
        public int PixelPageWidth { get; set; }
        public int PixelPageHeight { get; set; }
        public int MilsPageWidth { get; set; }
        public int MilsPageHeight { get; set; }
        public int PixelPrintingWidth { get; set; }
        public int PixelPrintingHeight { get; set; }
        public int MilsPrintingWidth { get; set; }
        public int MilsPrintingHeight { get; set; }
        public int OverlapHorizontal { get; set; }
        public int OverlapVertical { get; set; }
        public int PixelMarginLeft { get; set; }
        public int PixelMarginBottom { get; set; }
        public int MilsMarginLeft { get; set; }
        public int MilsMarginBottom { get; set; }
        /// <summary>
        /// These two are copied only by the IInputValues constructor. For example, VectorDevice
        /// true, converted to TInputValues and back through the record constructor, comes back
        /// false.
        /// </summary>
        public bool VectorDevice { get; set; }
        public bool FitPrintSizeToDoc { get; set; }
        /// <summary>
        /// The only floating-point value, copied as a double in all three conversions.
        /// </summary>
        public double FramesPerSecond { get; set; }

        /// <summary>The values as the host's record.</summary>
        public static implicit operator TInputValues(InputValues values) => new TInputValues
        {
            ReferenceDC = (nint)values.ReferenceDC,
            PixelsPerInchX = values.PixelsPerInchX,
            PixelsPerInchY = values.PixelsPerInchY,
            Pixel_PageWidth = values.PixelPageWidth,
            Pixel_PageHeight = values.PixelPageHeight,
            Mils_PageWidth = values.MilsPageWidth,
            Mils_PageHeight = values.MilsPageHeight,
            Pixel_PrintingWidth = values.PixelPrintingWidth,
            Pixel_PrintingHeight = values.PixelPrintingHeight,
            Mils_PrintingWidth = values.MilsPrintingWidth,
            Mils_PrintingHeight = values.MilsPrintingHeight,
            OverlapHorizontal = values.OverlapHorizontal,
            OverlapVertical = values.OverlapVertical,
            Pixel_MarginLeft = values.PixelMarginLeft,
            Pixel_MarginBottom = values.PixelMarginBottom,
            Mils_MarginLeft = values.MilsMarginLeft,
            Mils_MarginBottom = values.MilsMarginBottom,
            FramesPerSecond = values.FramesPerSecond,
        };
    }
}
