/*
 * Lists the drill file kinds: NPTH, PTH, blind vias, microvias and backdrills.
 */
namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    public enum DrillFileKinds
    {
        gfkNPTH,
        gfkPTH,
        gfkBlindViaHoles,
        gfkMicroVias,
        gfkBackDrills
    }
}
