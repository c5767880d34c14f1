using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a dimension given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_DimensionHelper
    {
        public static void SetState_ArrowPosition(IPCB_Dimension dimension, TDimensionArrowPosition argValue) => dimension.SetState_ArrowPosition(argValue);

        public static void SetState_TextDimensionUnit(IPCB_Dimension dimension, TDimensionUnit argValue) => dimension.SetState_TextDimensionUnit(argValue);

        public static void SetState_TextPosition(IPCB_Dimension dimension, TDimensionTextPosition argValue) => dimension.SetState_TextPosition(argValue);
    }
}
