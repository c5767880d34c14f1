/*
 * Kinds of preset page set passed to CreatePrintPreset; implicit values 0 to 6.
 */
namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers
{
    public enum PageSetType
    {
        Final,
        Composite,
        PowerPlane,
        Mask,
        DrillDrawing,
        AssemblyDrawing,
        CompositeDrillGuide
    }
}
