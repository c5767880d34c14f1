using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a room (confinement constraint) given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_ConfinementConstraintHelper
    {
        public static void SetState_Kind(IPCB_ConfinementConstraint rule, TConfinementStyle argValue) => rule.SetState_Kind(argValue);
    }
}
