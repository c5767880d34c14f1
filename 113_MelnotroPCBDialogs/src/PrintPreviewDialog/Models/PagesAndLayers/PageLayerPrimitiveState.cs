/*
 * Print modes for a page layer's primitives; Undefined implicitly equals 4.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers
{
    public enum PageLayerPrimitiveState
    {        
        Full = 0,
        Draft = 1,
        Hide = 2,
        Thin = 3,
        Undefined
    }
}
