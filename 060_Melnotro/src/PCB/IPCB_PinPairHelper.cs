using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a pin pair given as an argument.
    /// </summary>
    public static class IPCB_PinPairHelper
    {
        public static IPCB_Primitive GetPrimitives(IPCB_PinPair pinPair, int argIndex) => pinPair.GetPrimitives(argIndex);
    }

    /// <summary>
    /// Calls on a board's pin pairs manager given as an argument.
    /// </summary>
    public static class IPCB_PinPairsManagerHelper
    {
        public static IPCB_PinPair GetState_PinPairs(IPCB_PinPairsManager manager, int argIndex) => manager.GetState_PinPairs(argIndex);
    }

    /// <summary>
    /// Calls on a primitive list given as an argument.
    /// </summary>
    public static class IPCB_PrimitiveListHelper
    {
        public static IPCB_Primitive Get(IPCB_PrimitiveList list, int argIndex) => list.Get(argIndex);
    }

    /// <summary>
    /// Calls on a board's connectivity graph given as an argument.
    /// </summary>
    public static class IPCB_ConnectivityGraphHelper
    {
        public static IPCB_PrimitiveList FindShortestPath(IPCB_ConnectivityGraph graph, IPCB_Primitive argPrim1, IPCB_Primitive argPrim2) => graph.FindShortestPath(argPrim1, argPrim2);
    }
}
