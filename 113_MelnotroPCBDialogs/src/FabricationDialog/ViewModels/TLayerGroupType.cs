/*
 * Lists the layer groups the fabrication tree can show, from board outline to drills and layer
 * classes. lgtAll is the last member.
 */
namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    public enum TLayerGroupType
    {
        lgtBoardOutline,
        lgtCopperLayers,
        lgtSilkscreen,
        lgtSolderMask,
        lgtPasteMask,
        lgtMechanicalLayers,

        lgtViaStructures,
        lgtOtherLayers,
        lgtCustomLayers,
        lgtDrills,
        lgtDrillDrawing,
        lgtDrillGuide,
        lgtLayerClass,
        lgtAll
    }
}
