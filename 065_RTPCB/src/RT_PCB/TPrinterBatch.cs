/*
 * Two print batching choices: one plot per sheet is 0 and panelizing is 1.
 */
namespace RT_PCB
{
    public enum TPrinterBatch : byte
    {
        ePlotPerSheet,
        ePanelize,
    }

    public static class TPrinterBatchConsts
    {
        public const TPrinterBatch First = TPrinterBatch.ePlotPerSheet;
        public const TPrinterBatch Last = TPrinterBatch.ePanelize;
    }
}
