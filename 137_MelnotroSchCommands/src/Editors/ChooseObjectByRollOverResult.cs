/*
 * Carries the result of a rollover choice: an exit state that starts as not rolled over, and the
 * chosen graphical object, which starts as null.
 */
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public struct ChooseObjectByRollOverResult
    {
        public ChooseObjectByRollOverResult()
        {
            RollOverExitState = TRollOverExitState.reNotRollOvered;
            ChosenObject = null;
        }

        public TRollOverExitState RollOverExitState { get; set; }
        public IGraphicalObject ChosenObject { get; set; }
    }
}
