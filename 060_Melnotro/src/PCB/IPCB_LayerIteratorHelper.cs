using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a layer iterator given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_LayerIteratorHelper
    {
        public static TV7_Layer Layer(IPCB_LayerIterator iterator) => iterator.Layer();
    }
}
