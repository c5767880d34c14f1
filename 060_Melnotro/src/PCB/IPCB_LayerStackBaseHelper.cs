using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a layer stack given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_LayerStackBaseHelper
    {
        public static IPCB_LayerObjectIterator Iterator(IPCB_LayerStackBase layerStack) => layerStack.Iterator();

        public static IPCB_LayerObject First(IPCB_LayerStackBase layerStack, TLayerClassID argT) => layerStack.First(argT);

        public static IPCB_LayerObject Next(IPCB_LayerStackBase layerStack, TLayerClassID argT, IPCB_LayerObject argRefLayer) => layerStack.Next(argT, argRefLayer);

        public static IPCB_LayerObject Previous(IPCB_LayerStackBase layerStack, TLayerClassID argT, IPCB_LayerObject argRefLayer) => layerStack.Previous(argT, argRefLayer);
    }
}
