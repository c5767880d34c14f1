using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a differential pair given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_DifferentialPairHelper
    {
        public static IPCB_Net GetState_PositiveNet(IPCB_DifferentialPair pair) => pair.GetState_PositiveNet();

        public static IPCB_Net GetState_NegativeNet(IPCB_DifferentialPair pair) => pair.GetState_NegativeNet();
    }
}
