using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a layer stack given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_LayerStack_V7Helper
    {
        public static IPCB_LayerObject_V7 GetState_LayerObject_V7(IPCB_LayerStack_V7 layerStack, TV7_Layer argL) => layerStack.GetState_LayerObject_V7(argL);

        public static IPCB_LayerObject_V7 GetState_LayerObject(IPCB_LayerStack_V7 layerStack, TV6_Layer argL) => layerStack.GetState_LayerObject(argL);
    }
}
