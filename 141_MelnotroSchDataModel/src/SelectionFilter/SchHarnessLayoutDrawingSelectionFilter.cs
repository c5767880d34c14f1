/*
 * Builds the selection filter for harness layout drawings. Harness components and connectors share
 * one category, and designators get a category separate from parameters. Any object type not
 * registered before Other is filtered under Other, and ids follow registration order from 0
 * (Components) to 9 (Other).
 */
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.SelectionFilter;

public class SchHarnessLayoutDrawingSelectionFilter : SelectionFilter
{
    public SchHarnessLayoutDrawingSelectionFilter()
    {
        ResetObjectMap();
        var thrStates = GetState_ThreeStatesSettings();
        thrStates.BeginUpdate();
        try
        {
            RegisterSelectionObject("Components", TObjectId.eHarnessComponent, TObjectId.eHarnessConnector);
            RegisterSelectionObject("Bundles", TObjectId.eHarnessBundle);
            RegisterSelectionObject("Connection Points", TObjectId.eHarnessLayoutConnectionPoint);
            RegisterSelectionObject("Layout Labels", TObjectId.eHarnessBundleLayoutLabel);
            RegisterSelectionObject("Coverings", TObjectId.eHarnessCovering);
            RegisterSelectionObject("Designators", TObjectId.eDesignator);
            RegisterSelectionObject("Parameters", TObjectId.eParameter, TObjectId.eImplementationGuid, TObjectId.eImplementationModelType);
            RegisterSelectionObject("Texts", TObjectId.eText, TObjectId.eTextFrame, TObjectId.eBlanket);
            RegisterSelectionObject("Drawing Objects", SelectionObjectsConst.DrawingObjectsIds);
            RegisterOtherSelectionObject("Other");
        }
        finally
        {
            // EndUpdate runs in finally, so it stays paired with BeginUpdate even when a
            // registration throws.
            thrStates.EndUpdate();
        }
    }
}
