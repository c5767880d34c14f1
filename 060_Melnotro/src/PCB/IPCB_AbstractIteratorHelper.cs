using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on an iterator given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_AbstractIteratorHelper
    {
        public static IPCB_Primitive FirstPCBObject(IPCB_AbstractIterator iterator) => iterator.FirstPCBObject();

        public static IPCB_Primitive NextPCBObject(IPCB_AbstractIterator iterator) => iterator.NextPCBObject();

        /// <summary>
        /// The set goes to the host as its bit set.
        /// </summary>
        public static void AddFilter_ObjectSet(this IPCB_AbstractIterator iterator, TObjectSet argObjectSet) => iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(argObjectSet.ToArray()));

        /// <summary>
        /// The set goes to the host as its bit set.
        /// </summary>
        public static void AddFilter_LayerSet(this IPCB_AbstractIterator iterator, TV6_LayerSet argLayerSet)
        {
            var layerSet = new RT_PCB.TV6_LayerSet(argLayerSet.ToArray());
            iterator.AddFilter_LayerSet(ref layerSet);
        }
    }
}
