/*
 * Two-member byte enum, 0 ePlotPerSheet and 1 ePanelize, bounded by First and Last.
 */
namespace Pcbtypes
{
    public enum TPrinterBatch : byte
    {
        ePlotPerSheet = 0,
        ePanelize = 1
    }

    public static class TPrinterBatchConsts
    {
        public const TPrinterBatch First = TPrinterBatch.ePlotPerSheet;
        public const TPrinterBatch Last = TPrinterBatch.ePanelize;
    }
}
