/*
 * Stores a location handle for an interactive command. The constructor copies the given point into
 * both the protected field and the public LocationHandle. Mouse moves go straight to the base
 * command without changing either value.
 */
using Basic;
using SCHInterfaces;

using rt_basic;

namespace Melnotro.Sch.Commands.Interactive
{
    public class GraphicallyChooseLocationCmd : CmdBase
    {
        protected const string cHandleToLocationParamX = "HandleToLocationX";
        protected const string cHandleToLocationParamY = "HandleToLocationY";

        /// <summary>
        /// Keeps the constructor's value, while the public LocationHandle can be reassigned by
        /// callers.
        /// </summary>
        protected TLocation fHandleToLocation;

        public TLocation LocationHandle;

        //----------------------------------------------------------------------------------------------
        public GraphicallyChooseLocationCmd(ISCH_GraphicalViewInterface schView, TLocation handleToLocation) : base(schView)
        {
            fHandleToLocation = handleToLocation;
            LocationHandle = handleToLocation;
        }

        //----------------------------------------------------------------------------------------------
        public override void OnMouseMove(TLocation point)
        {
            base.OnMouseMove(point);
        }
    }
}
