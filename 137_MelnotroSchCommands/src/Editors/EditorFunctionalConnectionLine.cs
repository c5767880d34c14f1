/*
 * Places a functional connection line with the inherited wire placement, then resets the positions
 * of its designator and comment when the object is an ISchHarnessDesignatedLine.
 */
using System.Threading.Tasks;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorFunctionalConnectionLine : EditorWire
    {
        public EditorFunctionalConnectionLine(IHotSpotArrayFactory hotSpotArrayFactory,
                                              IPreferences preferences,
                                              IWirerManager wirerManager)
            : base(hotSpotArrayFactory, preferences, wirerManager)
        {
        }

        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject,
                                                                                   ISCH_GraphicalViewInterface view)
        {
            // The reset runs whatever the result; the null-conditional call skips objects that are
            // not designated lines, and the base result is returned unchanged.
            TPlacementResult placementResult = await base.RunPlacementProcessesAsync(graphicalObject, view);

            (graphicalObject as ISchHarnessDesignatedLine)?.ResetDesignatorAndCommentPosition();

            return placementResult;
        }
    }
}
