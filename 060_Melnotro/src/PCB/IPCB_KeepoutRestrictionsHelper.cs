using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on an object's keepout restrictions given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_KeepoutRestrictionsHelper
    {
        public static void SetState_KeepoutRestrictions(IPCB_KeepoutRestrictions keepout, TKeepoutRestrictionsSet argValue) => keepout.SetState_KeepoutRestrictions(argValue);
    }
}
