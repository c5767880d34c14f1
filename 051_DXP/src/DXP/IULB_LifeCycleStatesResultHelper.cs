using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on a life cycle states result given as an argument.
    /// </summary>
    public static class IULB_LifeCycleStatesResultHelper
    {
        public static rt_basic.IInterfaceList GetLifeCycleStates(IULB_LifeCycleStatesResult result) => result.GetLifeCycleStates();
    }
}
