/*
 * Two enums with explicit values: how a page is defined, and how each layer on it is specified.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers
{
    public enum PageType
    {
        Explicit = 0,
        Single = 1,
        Set = 2,
        Class = 3,
        Drill = 4
    }

    public enum PageLayerType
    {
        Named = 0,
        IteratedLayer = 1,
        LayerSet = 2,
        Explicit = 3
    }
}
