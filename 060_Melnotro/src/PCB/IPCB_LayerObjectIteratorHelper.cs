using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a layer-object iterator given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_LayerObjectIteratorHelper
    {
        public static IPCB_LayerObject LayerObject(IPCB_LayerObjectIterator iterator) => iterator.LayerObject();
    }
}
