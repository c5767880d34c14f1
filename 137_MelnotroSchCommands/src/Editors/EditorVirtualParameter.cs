/*
 * Moves virtual parameters with the same snap-to-center handling as symbols, and refuses in-place
 * text editing. EditLocationAsync hides the object while it is moved. In modal mode it shows the
 * object again at once and sets PlacementResult from the move's outcome. In non-modal mode it
 * registers an end-of-edit callback that shows the object and sets PLACED or CANCEL, and sets
 * PLACED_WITH_ERRORS until that callback runs.
 */
namespace Melnotro.Sch.Commands.Editors
{
    using System;
    using System.Threading.Tasks;

    using Temp.SCHInterfaces;
    using SCHInterfaces;
    using Melnotro.Sch.Base.Utils;
    using rt_basic;
    using RunControl.SchDefine;

    public class EditorVirtualParameter : EditorGraphicalObject
    {
        /// <summary>
        /// Invokes EditorInterface process to initiate interaction with the user and moves the object using mouse
        /// </summary>
        protected async override Task<bool> EditObjectLocationAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view) {
            // Anything that is not an ISchVirtualParameter is not moved and yields false.
            if (graphicalObject is not ISchVirtualParameter virtualParameter)
                return false;

            ICmd cmd;
            if (IoCProvider.Resolve<IPreferences>().Get_SnapToCenter()) {
                rt_basic.TLocation location = virtualParameter.GetState_CenterLocation();
                view.SetState_PhysicalCursorXY(location.X, location.Y);
                // The logical cursor is refreshed right after the physical one is set, so the drag
                // starts from the parameter's center.
                view.UpdateLogicalCursorPosition();
            }

            // Start interactive move
            cmd = ProcessFactory.GetProcessGraphicallyEditVirtualParameterLocationCmd(view, virtualParameter);
            return await RunInteractiveProcessAsync(cmd, view, true);
        }

        public override bool CanEditTextInPlace(IGraphicalObject graphicalObject) {
            // Virtual parameters never allow in-place text editing, whatever the base check would
            // say.
            return false;

        }

        public async override Task<bool> EditLocationAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view) {
            // The object is hidden before the move, and every path below shows it again.
            Utils.HideObject(graphicalObject);
            bool result = await EditObjectLocationAsync(graphicalObject, view);
            if (!ModalMode) {
                // The first action runs on a completed edit and sets PLACED; the second runs on
                // cancellation and sets CANCEL.
                view.ObjectEditor().RegisterCallback(TInteractiveEvent.SCHPLEDIT_END,
                  new InteractiveEventActions(() => {
                      Utils.ShowObject(graphicalObject);
                      this.PlacementResult = Rt_Schematic.TPlacementResult.PLACE_RESULT_PLACED;
                  }, () => {
                      Utils.ShowObject(graphicalObject);
                      this.PlacementResult = Rt_Schematic.TPlacementResult.PLACE_RESULT_CANCEL;
                  }));

                // This value holds only until one of the callback actions overwrites it when the
                // edit ends. The returned result is the value from starting the move.
                this.PlacementResult = Rt_Schematic.TPlacementResult.PLACE_RESULT_PLACED_WITH_ERRORS;
            }
            else {
                // Both branches show the object. Only PlacementResult depends on whether the move
                // succeeded.
                if (result) {
                    Utils.ShowObject(graphicalObject);
                    this.PlacementResult = Rt_Schematic.TPlacementResult.PLACE_RESULT_PLACED;
                }
                else {
                    Utils.ShowObject(graphicalObject);
                    this.PlacementResult = Rt_Schematic.TPlacementResult.PLACE_RESULT_CANCEL;
                }
            }
            return result;
        }
    }
}
