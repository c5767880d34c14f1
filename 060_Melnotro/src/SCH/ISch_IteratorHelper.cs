using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a schematic iterator given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class ISch_IteratorHelper
    {
        public static ISch_BasicContainer FirstSchObject(ISch_Iterator iterator) => iterator.FirstSchObject();

        public static ISch_BasicContainer NextSchObject(ISch_Iterator iterator) => iterator.NextSchObject();

        /// <summary>
        /// The set goes to the host as its bit set.
        /// </summary>
        public static void AddFilter_ObjectSet(this ISch_Iterator iterator, TObjectSet argObjectSet)
        {
            var objectSet = new Rt_Schematic.TObjectSet(argObjectSet.ToArray());
            iterator.AddFilter_ObjectSet(ref objectSet);
        }
    }
}
