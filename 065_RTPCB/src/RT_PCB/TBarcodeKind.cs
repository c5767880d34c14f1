/*
 * Defines a byte enum of four barcode kinds, numbered 0 to 3, with constants for the first and
 * last kind.
 */
namespace RT_PCB
{
    public enum TBarcodeKind : byte
    {
        eBarcode39 = 0,
        eBarCode128 = 1,
        eBarCode_QrCode = 2,
        eBarCode_DataMatrix = 3
    }

    public static class TBarcodeKindConsts
    {
        public const TBarcodeKind First = TBarcodeKind.eBarcode39;
        public const TBarcodeKind Last = TBarcodeKind.eBarCode_DataMatrix;
    }
}
