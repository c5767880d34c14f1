/*
 * Builds the selection filter for harness wiring diagrams. Splices and taps are both the harness
 * splice object type, so they are registered as conditional categories whose predicates test the
 * splice style. A splice object whose style matches neither predicate is filtered under Other. The
 * remaining categories map plain object types, and Other takes everything unlisted.
 */
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.SelectionFilter;

public class SchHarnessWiringDiagramSelectionFilter : SelectionFilter
{
    public SchHarnessWiringDiagramSelectionFilter()
    {
        ResetObjectMap();
        var thrStates = GetState_ThreeStatesSettings();
        thrStates.BeginUpdate();
        try
        {
            RegisterSelectionObject("Components", TObjectId.eHarnessComponent, TObjectId.eHarnessConnector);
            RegisterSelectionObject("Wires", TObjectId.eHarnessWire);
            // Predicates for one object type are tried in registration order, so the Splices test
            // runs before the Taps test.
            RegisterSelectionObject("Splices", IsHarnessCircleSplice, TObjectId.eHarnessSplice);
            RegisterSelectionObject("Taps", IsHarnessTap, TObjectId.eHarnessSplice);
            RegisterSelectionObject("Cables", TObjectId.eHarnessCable);
            RegisterSelectionObject("Twists", TObjectId.eHarnessTwist);
            RegisterSelectionObject("Shields", TObjectId.eHarnessShield);
            RegisterSelectionObject("No Connects", TObjectId.eNoConnector);
            RegisterSelectionObject("Wire Breaks", TObjectId.eHarnessWireBreak);
            RegisterSelectionObject("Designators", TObjectId.eDesignator);
            RegisterSelectionObject("Parameters", TObjectId.eParameter, TObjectId.eImplementationGuid, TObjectId.eImplementationModelType);
            RegisterSelectionObject("Texts", TObjectId.eText, TObjectId.eTextFrame, TObjectId.eBlanket);
            RegisterSelectionObject("Drawing Objects", SelectionObjectsConst.DrawingObjectsIds);
            RegisterOtherSelectionObject("Other");
        }
        finally
        {
            thrStates.EndUpdate();
        }
    }

    private static bool IsHarnessCircleSplice(IGraphicalObject graphicalObject) => IsHarnessSpliceWithStyle(graphicalObject, THarnessSpliceStyle.eCircle);

    private static bool IsHarnessTap(IGraphicalObject graphicalObject) => IsHarnessSpliceWithStyle(graphicalObject, THarnessSpliceStyle.eTap);

    /// <summary>
    /// Returns false for any object that is not an ISchHarnessSplice, because the null-conditional
    /// then yields null and null never equals a style value.
    /// </summary>
    private static bool IsHarnessSpliceWithStyle(IGraphicalObject graphicalObject, THarnessSpliceStyle desiredStyle)
        => (graphicalObject as ISchHarnessSplice)?.GetState_Style() == desiredStyle;
}
