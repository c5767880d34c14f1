/*
 * Builds the selection filter for schematic libraries, with ids 0 (Pins) to 7 (Other). Instead of
 * one drawing-objects category it lists lines, arcs, rectangles and polygon regions as separate
 * categories, and every other object type falls to Other.
 */
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.SelectionFilter;

public class SchLibrarySelectionFilter : SelectionFilter
{
    public SchLibrarySelectionFilter()
    {
        ResetObjectMap();
        var thrStates = GetState_ThreeStatesSettings();
        thrStates.BeginUpdate();
        try
        {
            RegisterSelectionObject("Pins", TObjectId.ePin);
            RegisterSelectionObject("Texts", TObjectId.eText, TObjectId.eTextFrame, TObjectId.eBlanket);
            // In libraries, designators are filtered together with parameters.
            RegisterSelectionObject("Parameters", TObjectId.eParameter, TObjectId.eDesignator);
            RegisterSelectionObject("Lines", TObjectId.eLine, TObjectId.ePolyline);
            RegisterSelectionObject("Arcs", TObjectId.eArc, TObjectId.eArc3d, TObjectId.eEllipticalArc);
            RegisterSelectionObject("Rectangles", TObjectId.eRectangle, TObjectId.eRoundRectangle);
            RegisterSelectionObject("Regions", TObjectId.ePolygon);
            RegisterOtherSelectionObject("Other");
        }
        finally
        {
            thrStates.EndUpdate();
        }
    }
}
