/*
 * Defines a two-value byte enum choosing how a barcode is rendered, with range constants.
 */
namespace RT_PCB
{
    public enum TBarcodeRenderMode : byte
    {
        eRender_ByMinWidth = 0,
        eRender_ByFullWidth = 1
    }

    public static class TBarcodeRenderModeConsts
    {
        public const TBarcodeRenderMode First = TBarcodeRenderMode.eRender_ByMinWidth;
        public const TBarcodeRenderMode Last = TBarcodeRenderMode.eRender_ByFullWidth;
    }
}
