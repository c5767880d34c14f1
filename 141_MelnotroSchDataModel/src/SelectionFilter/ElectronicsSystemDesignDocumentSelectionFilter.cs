/*
 * Builds the selection filter for electronics system design documents. Seven categories are
 * registered in order, so their ids run from 0 (Parameters) to 6 (Other), and Other then takes
 * every object type that no earlier category named.
 */
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.SelectionFilter;

public class ElectronicsSystemDesignDocumentSelectionFilter : SelectionFilter
{
    public ElectronicsSystemDesignDocumentSelectionFilter()
    {
        ResetObjectMap();
        var thrStates = this.GetState_ThreeStatesSettings();
        thrStates.BeginUpdate();
        try
        {
            RegisterSelectionObject("Parameters", TObjectId.eParameter, TObjectId.eDesignator);
            RegisterSelectionObject("Texts", TObjectId.eText, TObjectId.eTextFrame, TObjectId.eBlanket);
            RegisterSelectionObject("Drawing Objects", SelectionObjectsConst.DrawingObjectsIds);
            RegisterSelectionObject("Functional Blocks", TObjectId.eFunctionalBlock);
            RegisterSelectionObject("Functional Connection Lines", TObjectId.eFunctionalConnectionLine);
            // This filter gives functional text frames a category of their own, while the
            // schematic document filter does not.
            RegisterSelectionObject("Functional Text Frame", TObjectId.eFunctionalTextFrame);
            RegisterOtherSelectionObject("Other");
        }
        finally
        {
            thrStates.EndUpdate();
        }
    }
}
