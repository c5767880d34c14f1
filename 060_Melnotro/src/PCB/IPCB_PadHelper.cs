using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a pad given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_PadHelper
    {
        public static TV7_PadCache GetState_Cache(IPCB_Pad pad) => pad.GetState_Cache();

        public static void SetState_Mode(IPCB_Pad pad, TPadMode argMode) => pad.SetState_Mode(argMode);

        public static TExtendedHoleType GetState_HoleType(IPCB_Pad pad) => pad.GetState_HoleType();

        public static void SetState_HoleType(IPCB_Pad pad, TExtendedHoleType argHoleType) => pad.SetState_HoleType(argHoleType);

        public static TExtendedDrillType GetState_DrillType(IPCB_Pad pad) => pad.GetState_DrillType();

        public static void SetState_DrillType(IPCB_Pad pad, TExtendedDrillType argDrillType) => pad.SetState_DrillType(argDrillType);

        public static TShape GetState_StackShapeOnLayer(IPCB_Pad pad, TV7_Layer argL) => pad.GetState_StackShapeOnLayer(argL);

        public static void SetState_StackShapeOnLayer(IPCB_Pad pad, TV7_Layer argL, TShape argValue) => pad.SetState_StackShapeOnLayer(argL, argValue);

        /// <summary>
        /// The layers the pad is defined on; the host pad gives them through its IPCB_Pad2 interface.
        /// </summary>
        public static IPCB_LayerIterator DefinitionLayerIterator(IPCB_Pad pad) => ((IPCB_Pad2)pad).DefinitionLayerIterator();
    }
}
