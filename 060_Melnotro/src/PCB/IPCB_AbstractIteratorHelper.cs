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
        /// A transport set of object kinds goes to the host as the bit set of the kinds it holds.
        /// </summary>
        public static void AddFilter_ObjectSet(this IPCB_AbstractIterator iterator, DXP.ITransportSet argObjectSet)
        {
            var kinds = new System.Collections.Generic.List<TObjectId>();
            foreach (TObjectId kind in System.Enum.GetValues(typeof(TObjectId)))
            {
                if (argObjectSet.Contains(System.Convert.ToInt32(kind)) && !kinds.Contains(kind))
                {
                    kinds.Add(kind);
                }
            }

            iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(kinds.ToArray()));
        }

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
