/*
 * Lists the plotter kinds: raster or vector.
 */
namespace Melnotro.PCB.Dialogs.FabricationDialog.Models
{
    public enum PlotterType
    {
        Raster,
        Vector
    }
}
