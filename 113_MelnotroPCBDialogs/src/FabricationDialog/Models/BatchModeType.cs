/*
 * Lists the two batch output modes: per layer or panelized layers.
 */
namespace Melnotro.PCB.Dialogs.FabricationDialog.Models
{
    public enum BatchModeType
    {
        PerLayer,
        PanelizeLayers,
    }
}
